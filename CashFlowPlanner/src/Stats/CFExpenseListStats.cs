/*
 * Event list statistics that pass on only expense events and ignore every other direction.
 */
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Stats
{
	public class CFExpenseListStats : CFEventListStats
	{
		public override void AddEvent(CFEvent i_event)
		{
			if (i_event.Direction == CFDirection.Expense)
				base.AddEvent(i_event);
		}
	}
}

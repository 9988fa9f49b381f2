/*
 * Event list statistics that pass on only income events and ignore every other direction.
 */
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Stats
{
	public class CFIncomeListStats : CFEventListStats
	{
		public override void AddEvent(CFEvent i_event)
		{
			if (i_event.Direction == CFDirection.Income)
				base.AddEvent(i_event);
		}
	}
}

/*
 * Undo manager whose steps snapshot a given plan holder. RecordAction returns null while a step is
 * open, so edits nested inside one add no step.
 */
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Undo
{
	
	public class CYRIDORUndoManager : UndoManager
	{
		IPlanHolder _planHolder;

		public CYRIDORUndoManager(IPlanHolder planHolder)
		{
			_planHolder = planHolder;
		}
		
		public override IAction RecordAction(object param)
		{
			if (IsBusy)
				return null;

			var action = new CYRIDORAction(this, _planHolder, param as CYRIDOREditor);
			Do(action);
			return action;
		}
	}
}

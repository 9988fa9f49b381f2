/*
 * Undo step that stores the whole plan in memory streams, together with the editor's edit
 * counters. Do keeps the state before the edit. Undo saves the current state and then restores the
 * earlier one, and Redo restores what Undo saved. Dispose ends the manager's busy period.
 */
using System.IO;
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Undo
{
	public class CYRIDORAction : IAction
	{
		protected MemoryStream _previousState;
		protected MemoryStream _nextState;
		IUndoManager _undoManager;
		IPlanHolder _planHolder;
		CYRIDOREditor _editor;
        EditSessionStats _previousEditStats;
        EditSessionStats _nextEditStats;

		public CYRIDORAction(IUndoManager undoManager, IPlanHolder planHolder, CYRIDOREditor editor)
		{
			_undoManager = undoManager;
			_planHolder = planHolder;
			_editor = editor;
		}

        #region IAction Members
        /// <summary>
        /// Runs from UndoManager.Do before the edit body executes, so the snapshot is the state
        /// before the change.
        /// </summary>
        public void Do()
		{
			_previousState = SaverReader.SaveToMemory(_planHolder.ThePlan);
            _previousEditStats = _editor.EditStats;
		}
        public void Undo()
        {
            // The state the edit left is kept first, so Redo can bring it back.
            _nextState = SaverReader.SaveToMemory(_planHolder.ThePlan);
            _nextEditStats = _editor.EditStats;
            _planHolder.ThePlan = SaverReader.ReadFromMemory(_previousState);
            _editor.EditStats = _previousEditStats;
        }
        public void Redo()
        {
            _planHolder.ThePlan = SaverReader.ReadFromMemory(_nextState);
            _editor.EditStats = _nextEditStats;
        }
        public void Dispose()
        {
            _undoManager.Release();
        }

        #endregion
	}
}

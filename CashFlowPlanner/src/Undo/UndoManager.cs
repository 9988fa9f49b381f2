/*
 * Two-stack undo history with a busy flag. Do runs an action's Do, pushes it onto the undo stack,
 * discards the redo history and leaves the manager busy until Release. Undo and Redo move one
 * action between the stacks and then raise OnChange.
 */
using System.Collections.Generic;

namespace CashFlowPlanner.Undo
{
	public abstract class UndoManager : IUndoManager
	{
		Stack<IAction> _undoStack = new Stack<IAction>();
		Stack<IAction> _redoStack = new Stack<IAction>();

        #region IUndoManager Members

        public event ChangeEvent OnChange;

        public void Do(IAction action)
        {
            if (_busy)
                return; //busy, cannot record

            // Busy stays set after Do returns; until Release runs, further Do calls are ignored
            // and CanUndo and CanRedo both report false.
            IsBusy = true;//begin busy

            action.Do();
            _redoStack.Clear();
            _undoStack.Push(action);
            //no Release() call, busy flag unchanged
        }

		bool _busy = false;
		public bool IsBusy
		{
			get
			{
				return _busy;
			}
			set
			{
				_busy = value;
			}
		}

        public void Release() // should be called in Dispose()
        {
            IsBusy = false;//end busy
            raiseOnChange();
        }
        public bool CanUndo()
        {
            return !IsBusy && _undoStack.Count != 0;
        }

        public bool CanRedo()
        {
            return !IsBusy && _redoStack.Count != 0;
        }

        public void Undo()
        {
            if (_undoStack.Count == 0)
                return;

            IsBusy = true;//begin busy

            // The finally block clears busy even if the action throws; OnChange is raised only
            // when the action completes.
            try
            {
                var action = _undoStack.Pop();
                action.Undo();
                _redoStack.Push(action);
            }
            finally
            {
                IsBusy = false;//end busy
            }

            raiseOnChange();
        }

        public void Redo()
        {
            if (_redoStack.Count == 0)
                return;

            IsBusy = true;//begin busy
            try
            {
                var action = _redoStack.Pop();
                action.Redo();
                _undoStack.Push(action);
            }
            finally
            {
                IsBusy = false;//end busy
            }

            raiseOnChange();
        }
        public void Clear()
        {
            _undoStack.Clear();
            _redoStack.Clear();

            raiseOnChange();
        }
        #endregion

        public abstract IAction RecordAction(object param);

        /// <summary>
        /// Raised by Release, Undo, Redo and Clear, but not by Do itself.
        /// </summary>
        void raiseOnChange()
        {
            if (OnChange != null)
                OnChange();
        }
    }
}

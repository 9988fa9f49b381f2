/*
 * Undo and redo of recorded actions, with availability checks, clearing, a busy flag and a change
 * event.
 */
namespace CashFlowPlanner.Undo
{
    public delegate void ChangeEvent();

    public interface IUndoManager
    {
        IAction RecordAction(object param);

        void Do(IAction action);

        bool IsBusy { get; set; }

        void Release();

        bool CanUndo();
        bool CanRedo();
        void Undo();

        void Redo();

        void Clear();

        event ChangeEvent OnChange;
    }
}

/*
 * An undoable edit that can be done, undone, redone and disposed.
 */
using System;

namespace CashFlowPlanner.Undo
{
    public interface IAction : IDisposable
    {
        void Do();
        void Undo();
        void Redo();
    }
}

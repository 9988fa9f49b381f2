/*
 * Gives subclasses a parameterless OnChange event. Handlers are excluded from serialization, and
 * raising the event with no handlers does nothing.
 */
using System;

namespace CashFlowPlanner.Model
{
    [Serializable]
    public abstract class SimpleOnChangeRaiser
    {
        [field: NonSerialized]
        public event SimpleHandler OnChange;

        public delegate void SimpleHandler();

        protected void raiseSomeChange()
        {
            OnChange?.Invoke();
        }

        protected SimpleOnChangeRaiser()
        {
        }
    }
}

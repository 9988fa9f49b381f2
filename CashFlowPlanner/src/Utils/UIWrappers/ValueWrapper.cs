/*
 * Reads and writes a value through subscribed getter and setter delegates. When several getters
 * are attached, a read returns the last one's result.
 */
namespace CashFlowPlanner.Utils.UIWrappers
{
    public class ValueWrapper<T>
    {
        public delegate T ValueGetter();
        public delegate void ValueSetter(T val);

		public event ValueGetter GetValue;

        public event ValueSetter SetValue;

        protected T callGetValue()
        {
            return GetValue();
        }

        protected void callSetValue(T val)
        {
            SetValue(val);
        }
    }
}

namespace CashFlowPlanner.Model
{
    public interface IRebindable
    {
        void RebindToContents();
    }

    public static class BindingListUtil
    {
        /// <summary>
        /// The caller's variable is replaced, so anything still bound to the old list keeps seeing
        /// it. Every item is rebound after being added.
        /// </summary>
        public static void Rebind<T>(
            ref System.ComponentModel.BindingList<T> theList) where T : IRebindable
        {
            // cause we don't have a Reset() method. So we drop the list and
            // build another one
            var oldOne = theList;
            theList = new System.ComponentModel.BindingList<T>();
            foreach(var t in oldOne)
            {
                theList.Add(t);
                t.RebindToContents();
            }
            theList.ResetBindings();
            theList.AllowRemove = true;
        }
    }
}

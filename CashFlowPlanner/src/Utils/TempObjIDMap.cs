/*
 * Hands out sequential integer IDs starting at 0 and lets callers look up or replace objects by
 * ID; registering the same object twice gives it two IDs.
 */
using System;
using System.Collections.Generic;

namespace CashFlowPlanner.Utils
{
    public class TempObjIDMap
    {
        private int _id_counter = 0;

        private Dictionary<int, Object> _dict = new Dictionary<int, object>();

        public int GetIdFor(Object obj)
        {
            int ret = _id_counter++;
            _dict.Add(ret, obj);
            return ret;
        }

        public object this[int i]
        {
            get
            {
                return _dict[i];
            }
            set
            {
                _dict[i] = value;
            }
        }
    }
}

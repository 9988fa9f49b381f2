/*
 * Exposes Value as a DateTime, forwarding reads and writes to the ValueWrapper handlers.
 */
using System;

namespace CashFlowPlanner.Utils.UIWrappers
{
	public class DateBoxWrapper : ValueWrapper<DateTime>
	{
		public DateTime Value
		{
			get
			{
				return callGetValue (); 
			}
			set
			{
				callSetValue (value); 
			}
		}
	}
}

/*
 * Exposes Text as a string, forwarding reads and writes to the ValueWrapper handlers.
 */
using System;

namespace CashFlowPlanner.Utils.UIWrappers
{
	public class TextBoxWrapper : ValueWrapper<String>
	{
		public String Text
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

/*
 * Exposes Checked, forwarding reads and writes to the ValueWrapper<bool> handlers.
 */
namespace CashFlowPlanner.Utils.UIWrappers
{
	public class CheckBoxWrapper : ValueWrapper<bool>
	{
		public bool Checked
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

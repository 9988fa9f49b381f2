using System;

namespace CashFlowPlanner.Utils
{
	/// <summary>
	/// Analog of Java's R class. 
	/// Resources are collecting in the class CultResources without namespace.
	/// Type Res.Str(CultResources. ) means that we need to set up formatting. 
	/// </summary>
	public class Res : CultResources
	{
        /// <summary>
        /// Returns the resource string unchanged; wrapping marks a place that may later need
        /// formatting.
        /// </summary>
        public static String Str(String resStr)
		{
			return resStr;			
		}
	}
}

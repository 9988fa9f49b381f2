/*
 * String constants naming alphabetical and manual ordering.
 */
namespace CashFlowPlanner.App
{
    public class OrderByConsts
    {
        public const string Alpha = "Alpha";
        public const string Manual = "Manual";
    }
}

/*
 * Direction of a cash-flow event: income, expense or unknown.
 */
namespace CashFlowPlanner.Model
{
    public enum CFDirection
    {
        Income,
        Expense,
        Unknown
    }
}

/*
 * Lets an object be given the cash-flow plan it works with, and hand it back.
 */
namespace CashFlowPlanner.Model
{
    public interface IPlanHolder
    {
        CashFlowPlan ThePlan { get; set; }
    }
}

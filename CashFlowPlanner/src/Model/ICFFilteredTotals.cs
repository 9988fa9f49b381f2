/*
 * Counts of shown versus all events, and income, expenditure and margin totals refreshed by
 * RecalcTotals.
 */
namespace CashFlowPlanner.Model
{
    public interface ICFFilteredTotals
    {
        int ShownEvents { get; }
        int AllEvents { get; }
        double TotalIncome { get; }
        double TotalExpenditure { get; }
        double TotalMargin { get; }
        void RecalcTotals();
    }
}

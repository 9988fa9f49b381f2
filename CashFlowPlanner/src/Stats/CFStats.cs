/*
 * Bundles income, expense and monthly statistics and registers all three with the base calculator,
 * in that order.
 */
namespace CashFlowPlanner.Stats
{
	public class CFStats : StatsCalculator
	{
		public CFIncomeListStats IncomeStats = new CFIncomeListStats();
		public CFExpenseListStats ExpenseStats = new CFExpenseListStats();
        public CFMonthStatsList MonthsStats = new CFMonthStatsList();

		public CFStats()
		{
			AddStats(IncomeStats);
			AddStats(ExpenseStats);
			AddStats(MonthsStats);
		}

        /// <summary>
        /// The int cast truncates toward zero, so a margin of 7.5 becomes 7.
        /// </summary>
        public int Margin { get { return (int)(IncomeStats.Sum - ExpenseStats.Sum); } }
        public double MarginDouble { get { return (IncomeStats.Sum - ExpenseStats.Sum); } }
	}
}

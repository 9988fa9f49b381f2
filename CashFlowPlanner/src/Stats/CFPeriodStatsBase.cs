/*
 * Accumulates one period's figures: event amounts split into separate income and expense totals,
 * plus the balance from the latest-dated event or push seen so far. AddEvent feeds both parts,
 * while PushBalance on its own only updates the balance; list code uses it to carry balances into
 * periods that have no events.
 */
using System;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{

	public abstract class CFPeriodStatsBase : IPeriodStats
	{
		#region IPeriodStats Members

        public abstract IPeriod Period { get; set; }
        public abstract string PeriodStr { get; }
        public abstract string PeriodStrLong { get; }
		#endregion

		StatsBase m_IncomeStats = new StatsBase();
        public StatsBase IncomeStats { get { return m_IncomeStats; } }

        StatsBase m_ExpenseStats = new StatsBase();
        public StatsBase ExpenseStats { get { return m_ExpenseStats; } }

        public double IncomeSum { get { return m_IncomeStats.Sum; } }
        public double ExpenseSum { get { return m_ExpenseStats.Sum; } }
        public double Margin { get { return m_IncomeStats.Sum - m_ExpenseStats.Sum; } }

        double m_Balance = 0.0;
        public double EndBalance { get { return m_Balance; } }

        #region Balance
        /// <summary>
        /// MinDate means no balance has been recorded yet, and HasBalance tests for exactly that
        /// value.
        /// </summary>
        DateTime m_BalanceDate = DateUtil.MinDate;
        public DateTime BalanceDate { get { return m_BalanceDate; } }
        #endregion //Balance

        /// <summary>
        /// An event whose direction is neither Income nor Expense adds to neither total but still
        /// updates the balance.
        /// </summary>
        public void AddEvent(CFEvent i_event)
        {
            if (i_event.Direction == CFDirection.Income)
                IncomeStats.AddAmount(i_event.EffectiveAmount);
            else if (i_event.Direction == CFDirection.Expense)
                ExpenseStats.AddAmount(i_event.EffectiveAmount);

            PushBalance(i_event.BalanceDouble, i_event.Date);
        }

        public void PushBalance(double balance, DateTime date)
        {
            // The comparison is >=, so an equal date overwrites: of two events on the same date,
            // the one pushed last supplies the balance.
            if (date >= m_BalanceDate)
            {
                m_Balance = balance;
                m_BalanceDate = date;
            }
        }

        public bool HasAnyEvent { get { return IncomeStats.Count > 0 || ExpenseStats.Count > 0; } }
        public bool HasBalance { get { return m_BalanceDate != DateUtil.MinDate; } }

        public bool IsTodayPeriod { get { return Period.ContainsDate(DateUtil.Today); } }
    }
}

/*
 * Base for period statistics lists. It stores the settings passed to Reset and routes each event
 * to the entry for its date through the subclass's getPeriodStatsForDate. It also tracks the
 * minimum and maximum balance and amount over every event routed. AddEvent adds amounts and
 * balance to the entry; PushBalance records only the balance.
 */
using System;
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Stats
{
	public abstract class CFPeriodStatsListBase : IPeriodStatsList, IStats
	{
		protected CFStatsSettings m_settings = null;

		public CFStatsSettings Settings { get { return m_settings; } }

		public abstract IPeriodStats this[int i] { get; set; }

		public abstract int FindItemIndexForDate(DateTime date);

		public abstract bool IsEmpty { get; }
		public abstract int Count { get; }

		/// <summary>
		/// Overrides must call this first, because m_settings stays null until it runs and
		/// subclasses read it.
		/// </summary>
		public virtual void Reset(CFStatsSettings i_settings)
		{
			m_settings = i_settings;
			// The extremes restart at zero, not at the first value, so MinBalance is never above
			// 0: with balances of 50 and 200 it stays 0.
			m_MinBalance = 0.0;
			m_MaxBalance = 0.0;
			m_MinAmount = 0.0;
			m_MaxAmount = 0.0;
		}

		public IPeriodStats GetPeriodStatsForDate(DateTime date)
		{
			return getPeriodStatsForDate(date);
		}
		protected abstract CFPeriodStatsBase getPeriodStatsForDate(DateTime date);

		public void AddEvent(CFEvent i_event)
		{
			CFPeriodStatsBase period_stats = getPeriodStatsForDate(i_event.Date);
			period_stats.AddEvent(i_event);
			searchMinMax(i_event);
		}
		public void PushBalance(CFEvent i_event)
		{
			CFPeriodStatsBase period_stats = getPeriodStatsForDate(i_event.Date);
			period_stats.PushBalance(i_event.BalanceDouble, i_event.Date);
			searchMinMax(i_event);
		}
		private void searchMinMax(CFEvent i_event)
		{
			if (i_event.BalanceDouble > m_MaxBalance)
				m_MaxBalance = i_event.BalanceDouble;
			if (i_event.BalanceDouble < m_MinBalance)
				m_MinBalance = i_event.BalanceDouble;
			if (i_event.AmountDouble > m_MaxAmount)
				m_MaxAmount = i_event.AmountDouble;
			if (i_event.AmountDouble < m_MinAmount)
				m_MinAmount = i_event.AmountDouble;
		}

		public abstract void Complete();

		double m_MinBalance;
		double m_MaxBalance;
		double m_MinAmount;
		double m_MaxAmount;

        public double MinBalance { get { return m_MinBalance; } }
        public double MaxBalance { get { return m_MaxBalance; } }
        public double MinAmount { get { return m_MinAmount; } }
        public double MaxAmount { get { return m_MaxAmount; } }
	}
}

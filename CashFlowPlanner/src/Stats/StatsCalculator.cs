using System;
using System.Collections.Generic;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
	/// <summary>
	/// Feeds an account's events within the stats settings to every registered stats object and
	/// keeps the account balance at the start and at the end of the stats period.
	/// </summary>
	public class StatsCalculator
	{
		private List<IStats> m_StatsList = new List<IStats>();

		private double m_StartBalance = 0.0;
		private double m_EndBalance = 0.0;

		/// <summary> Registers a stats object to be filled by Recalc. </summary>
		public void AddStats(IStats i_stats)
		{
			m_StatsList.Add(i_stats);
		}

		/// <summary> Balance after the last event before the period (0 when there is none). </summary>
		public double StartBalanceDouble { get { return m_StartBalance; } }

		/// <summary> Balance after the last event up to the period's end. </summary>
		public double EndBalanceDouble { get { return m_EndBalance; } }

		/// <summary>
		/// Resets every stats object, then goes through the account's events in order: events the
		/// settings include are added, other events inside the period only push their balance, and
		/// events before the period give the start balance. An empty From or To leaves that side
		/// open. Completes every stats object at the end.
		/// </summary>
		public void Recalc(CFAccount i_account, CFStatsSettings i_settings)
		{
			foreach (IStats stats in m_StatsList)
				stats.Reset(i_settings);

			// Whole days are compared, as the filter does.
			DateTime from = i_settings.From.Date;
			DateTime to = i_settings.To.Date;
			bool hasFrom = from != DateUtil.EmptyDate;
			bool hasTo = to != DateUtil.EmptyDate;

			m_StartBalance = 0.0;
			m_EndBalance = 0.0;
			CFEvent lastBefore = null;
			foreach (CFEvent anEvent in i_account.Events)
			{
				if (hasFrom && anEvent.Date.Date < from)
				{
					lastBefore = anEvent;
					m_StartBalance = anEvent.BalanceDouble;
					m_EndBalance = m_StartBalance;
					continue;
				}
				if (hasTo && anEvent.Date.Date > to)
					continue;

				m_EndBalance = anEvent.BalanceDouble;
				bool include = i_settings.ShouldIncludeEvent(anEvent);
				foreach (IStats stats in m_StatsList)
				{
					if (include)
						stats.AddEvent(anEvent);
					else
						stats.PushBalance(anEvent);
				}
			}

			// The first period opens with the start balance, so periods before the first event
			// show it instead of 0 (Complete carries it on).
			foreach (IStats stats in m_StatsList)
			{
				CFPeriodStatsListBase periods = stats as CFPeriodStatsListBase;
				if (lastBefore != null && periods != null && !periods.IsEmpty)
					((CFPeriodStatsBase)periods.GetPeriodStatsForDate(from)).PushBalance(m_StartBalance, lastBefore.Date);
			}
			foreach (IStats stats in m_StatsList)
				stats.Complete();
		}
	}
}

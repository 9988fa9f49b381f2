using System;
using System.Collections.Generic;
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Stats
{
	/// <summary>
	/// Statistics per event type: one entry for every type met among the added events, with its
	/// count, sum, share of the total and averages per month and per week of the stats period.
	/// </summary>
	public class CFEventListStats : IStats
	{
		protected CFStatsSettings m_settings = null;

		private StatsBase m_Total = new StatsBase();
		private Dictionary<string, CFEventTypeStats> m_TypeStatsDic = new Dictionary<string, CFEventTypeStats>();
		private List<CFEventTypeStats> m_TypeStatsList = new List<CFEventTypeStats>();

		/// <summary> The entries per type; sorted by sum, largest first, after Complete. </summary>
		public IList<CFEventTypeStats> TheList { get { return m_TypeStatsList; } }

		/// <summary> Sum over all added events. </summary>
		public double Sum { get { return m_Total.Sum; } }

		#region IStats Members

		public bool IsEmpty { get { return m_TypeStatsList.Count == 0; } }

		/// <summary> Number of event types in the list. </summary>
		public int Count { get { return m_TypeStatsList.Count; } }

		public CFStatsSettings Settings { get { return m_settings; } }

		public virtual void Reset(CFStatsSettings i_settings)
		{
			m_settings = i_settings;
			m_Total.Clear();
			m_TypeStatsDic.Clear();
			m_TypeStatsList.Clear();
		}

		/// <summary> Adds the event's amount to the entry of its type. </summary>
		public virtual void AddEvent(CFEvent i_event)
		{
			string typeName = i_event.EventTypeName ?? "";
			// An event without type, e.g. a balance adjustment, counts as unknown income or expense.
			if (typeName == "" && i_event.Account != null)
				typeName = i_event.Account.SpecialTypes.GetUnknownType(i_event.Direction).Name;
			CFEventTypeStats typeStats;
			if (!m_TypeStatsDic.TryGetValue(typeName, out typeStats))
			{
				typeStats = new CFEventTypeStats(typeName);
				m_TypeStatsDic.Add(typeName, typeStats);
				m_TypeStatsList.Add(typeStats);
			}
			typeStats.AddAmount(i_event.EffectiveAmount);
			m_Total.AddAmount(i_event.EffectiveAmount);
		}

		/// <summary> Balances play no part in per-type sums. </summary>
		public void PushBalance(CFEvent i_event)
		{
		}

		/// <summary> Works out shares and averages, then sorts by sum, largest first. </summary>
		public void Complete()
		{
			// The period includes its To date, so 1 January to 31 December is 12 months. A period
			// shorter than a month (or week) counts as one, so the average is not larger than the sum.
			DateTime end = m_settings != null ? m_settings.To.AddDays(1) : DateTime.MinValue;
			double months = m_settings != null ? Math.Max(Utils.DateUtil.GetMonthsBetween(m_settings.From, end), 1.0) : 1.0;
			double weeks = m_settings != null ? Math.Max(Utils.DateUtil.GetWeeksBetween(m_settings.From, end), 1.0) : 1.0;
			foreach (CFEventTypeStats typeStats in m_TypeStatsList)
			{
				typeStats.Complete(m_Total.Sum, months, weeks);
			}
			m_TypeStatsList.Sort((a, b) => b.Sum.CompareTo(a.Sum));
		}

		#endregion
	}

	/// <summary>
	/// Count and sum of the events of one type, as a row of the income or expense table.
	/// </summary>
	public class CFEventTypeStats : StatsBase
	{
		private string m_EventName;
		private double m_Percent = 0.0;
		private double m_AvgPerMonth = 0.0;
		private double m_AvgPerWeek = 0.0;

		public CFEventTypeStats(string eventName)
		{
			m_EventName = eventName;
		}

		/// <summary> Name of the event type. </summary>
		public string EventName { get { return m_EventName; } }

		/// <summary> Share of the list's total, from 0 to 1. </summary>
		public double Percent { get { return m_Percent; } }

		public string PercentStr { get { return m_Percent.ToString("P1"); } }

		public double AvgPerMonth { get { return m_AvgPerMonth; } }

		public double AvgPerWeek { get { return m_AvgPerWeek; } }

		internal void Complete(double totalSum, double months, double weeks)
		{
			m_Percent = totalSum != 0.0 ? Sum / totalSum : 0.0;
			m_AvgPerMonth = Sum / months;
			m_AvgPerWeek = Sum / weeks;
		}
	}
}

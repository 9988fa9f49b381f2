/*
 * Keeps one statistics entry per period in two places: a dictionary for lookup by period and a
 * list for indexed access. Reset clears both and pre-creates an entry for every period in the
 * settings' range. Events on dates outside that range create entries on demand. Complete sorts the
 * list and carries balances forward, so list indices and balances are in order only after it has
 * run.
 */
using System;
using System.Collections.Generic;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Stats
{
    public class CFPeriodStatsList<TPeriod, TPeriodStats> : CFPeriodStatsListBase
        where TPeriod : IPeriod, new()
        where TPeriodStats : CFPeriodStatsBase, new()
    {
        /// <summary>
        /// Keys are fresh TPeriod instances built from dates, so a lookup succeeds only if TPeriod
        /// compares equal and hashes by value.
        /// </summary>
        private Dictionary<TPeriod, TPeriodStats> m_PeriodStatsDic = new Dictionary<TPeriod, TPeriodStats>();

        public IList<TPeriodStats> TheList { get { return m_PeriodStatList; } }
        private List<TPeriodStats> m_PeriodStatList = new List<TPeriodStats>();

        public override IPeriodStats this[int i] { get { return TheList[i]; } set { TheList[i] = (TPeriodStats)value; } }

        /// <summary>
        /// Returns -1 when the date's period has no entry; otherwise it does a linear search of the
        /// list, so the index reflects the list's current order.
        /// </summary>
        public override int FindItemIndexForDate(DateTime date)
        {
            TPeriod period = new TPeriod();
            period.SetFromDate(date);
            if (m_PeriodStatsDic.ContainsKey(period))
            {
                TPeriodStats stat_elem = m_PeriodStatsDic[period];
                return m_PeriodStatList.IndexOf(stat_elem);
            }
            else
                return -1;
        }

        public override bool IsEmpty { get { return m_PeriodStatList.Count == 0; } }
        public override int Count { get { return m_PeriodStatList.Count; } }

        /// <summary>
        /// Fills in one period entry for every period between the settings' From and To dates.
        /// </summary>
        public override void Reset(CFStatsSettings i_settings)
        {
            base.Reset(i_settings);
            m_PeriodStatsDic.Clear();
            m_PeriodStatList.Clear();

            DateTime date = m_settings.From;
            while (date <= m_settings.To)
            {
                TPeriod period = new TPeriod();
                period.SetFromDate(date);
                addPeriod(period);

                // Steps from the period's FirstDate rather than from date, so the next step does
                // not depend on where inside the first period From fell.
                date = period.IncrementDateOnAPeriod(period.FirstDate);
            }
        }

        protected override CFPeriodStatsBase getPeriodStatsForDate(DateTime date)
        {
            TPeriodStats period_stats;
            TPeriod period = new TPeriod();
            period.SetFromDate(date);

            if (m_PeriodStatsDic.ContainsKey(period))
            {
                period_stats = m_PeriodStatsDic[period];
            }
            else
            {
                period_stats = addPeriod(period);
            }
            return period_stats;
        }

        private TPeriodStats addPeriod(TPeriod period)
        {
            TPeriodStats periodStats = new TPeriodStats();
            periodStats.Period = period;
            // Dictionary.Add throws ArgumentException if the period is already a key.
            m_PeriodStatsDic.Add(period, periodStats);
            m_PeriodStatList.Add(periodStats);
            return periodStats;
        }

        /// <summary>
        /// Sort uses the default comparer, so TPeriodStats must implement IComparable, as
        /// CFPeriodStats does; otherwise it throws InvalidOperationException.
        /// </summary>
        public override void Complete()
        {
            //[1] Sort the list, as periods outside the Reset range were appended at its end
            m_PeriodStatList.Sort();

            //[2] Fill in zero balances, in date order
            TPeriodStats prev_stats = null;
            foreach (TPeriodStats curr_stats in m_PeriodStatList)
            {
                if (prev_stats != null)
                {
                    // An empty period inherits its predecessor's end balance and date. Because
                    // prev_stats moves on to the updated entry, the balance chains through a run
                    // of empty periods: period A with balance 100, followed by empty B and C,
                    // gives 100 to both.
                    if (!curr_stats.HasAnyEvent &&
                         prev_stats.HasBalance)
                        curr_stats.PushBalance(prev_stats.EndBalance, prev_stats.BalanceDate);
                }
                prev_stats = curr_stats;
            }
        }
    }
}

/*
 * Models a recurring cash-flow entry with a first date, an until date, a period and a sorted list
 * of numbers that pick days inside each period: day of week (Sunday is 0) for week kinds and day
 * of month for month kinds. The FirstDate, Period and number setters keep that list in step with
 * the first date and raise property-change notifications, ending in EventsCount. getListOfDates
 * moves each number forward one period at a time to build concrete dates. propagateInsertEvents
 * turns those dates into CFEvent objects in the accounts, and ProjectedOccurrence counts
 * occurrences or sets UntilDate from a wanted count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model
{
    [Serializable]
    public class CFRecurrent : CFRecurrentBase
    {
        private DateTime m_UntilDate;
        private CFPeriod m_Period;
        /// <summary>
        /// Older serialized layout of the numbers; only its keys are read, by
        /// convertToNewStructure.
        /// </summary>
        private SortedList<int,int> m_Numbers; // day of week/month; [allow overload of day of the week]
        /// <summary>
        /// Current store of the numbers, kept sorted and unique by AddNumber; it can be null after
        /// deserializing, which numbersImpl handles.
        /// </summary>
        private List<int> m_NumberList;

        /// <summary>
        /// for compatibility of serialized data
        /// </summary>
        public void convertToNewStructure()
        {
            if(m_Numbers != null)
            {
                foreach(int item in m_Numbers.Keys)
                {
                    // Uses the list's Add rather than AddNumber, so no duplicate check and no
                    // change notification happen during conversion.
                    numbersImpl.Add(item);
                }
                // Clearing the old field makes a second call do nothing, so the keys are never
                // copied twice.
                m_Numbers = null;
            }
        }

        public DateTime FirstDate
        {
            get { return m_Date; }
            set
            {
                if (m_Date != value)
                { 
                    m_Date = value;
                    // With reset:false a single number is replaced by the new date's number, so a
                    // monthly entry moved from the 5th to the 12th now recurs on the 12th; with
                    // several numbers the new date's number is added to them.
                    setNumberForFirstDate(reset: false);
                    notifyPropertyChanged("FirstDate");
                    notifyPropertyChanged("FirstDateStr");
                    onRecurrentCountChanged();
                }
            }
        }

        /// <summary>
        /// Creates the list on first use, so every member can use it without a null check even when
        /// deserialized data left it null.
        /// </summary>
        private List<int> numbersImpl
        {
            get
            {
                if (m_NumberList == null)
                    m_NumberList = new List<int>();
                return m_NumberList;
            }
        }

        public DateTime UntilDate
        {
            get { return m_UntilDate; }
            set
            {
                if (m_UntilDate != value)
                {
                    m_UntilDate = value;
                    notifyPropertyChanged("UntilDate");
                    notifyPropertyChanged("UntilDateStr");
                    onRecurrentCountChanged();
                }
            }
        }

        public string FirstDateStr { get { return DateUtil.Date2Str(FirstDate); } }
        public string UntilDateStr { get { return DateUtil.Date2Str(UntilDate); } }

        public CFPeriod Period
        {
            get { return m_Period; }
            set
            {
                var oldPeriod = m_Period;
                m_Period = value;
                // Week kinds keep their numbers across week kinds (Week to TwoWeeks keeps Tue and
                // Thu), and month kinds across month kinds; any other switch, including to or from
                // Day, discards them and takes the first date's number.
                if (PeriodUtil.AreSimilarTypes(oldPeriod, m_Period))
                { // if e.g. toggling between weeks
                    if(numbersImpl.Count == 0)
                        setNumberForFirstDate(reset: false);
                }
                else
                { // e.g. toggling from weeks to months
                    setNumberForFirstDate(reset: true);
                }
                notifyPropertyChanged("PeriodName");
                onRecurrentCountChanged();
            }
        }

        public int ProjectedOccurrence
        {
            get
            {
                // Counts occurrences without generating them: whole periods times the number
                // count, plus the numbers that fall in the last, partial period from FirstDate
                // advanced by those periods up to UntilDate.
                int res = 0;
                if (Period == CFPeriod.NotSpecified)
                {
                    res = 0;
                }
                else if (FirstDate == UntilDate)
                {
                    // Equal dates count as one occurrence whatever the numbers are.
                    res = 1;
                }
                else if (FirstDate < UntilDate)
                {
                    int numperiods = DateUtil.GetPeriodsBetween(FirstDate, UntilDate, Period);
                    // For Day both ends count: if GetPeriodsBetween gives 4, the result is 5.
                    if(Period == CFPeriod.Day)
                        res = numperiods + 1;
                    else
                    {
                        // add the number entries for all these periods
                        res = numperiods * (Numbers.Count > 0 ? Numbers.Count : 1);

                        // get the last period, and add the number of matches inside the until date
                        var nextPeriodDate = DateUtil.IncrementDate(FirstDate, Period, numperiods);
                        if(Numbers.Count > 0)
                        {
                            foreach (int j in Numbers)
                                if (isNumberInsideInterval(j, nextPeriodDate, UntilDate, Period))
                                    ++res;
                        }
                        else
                        {
                            int num0 = getNumberForFirstDate(); // calculated value
                            if (isNumberInsideInterval(num0, nextPeriodDate, UntilDate, Period))
                                ++res;
                        }
                    }
                }
                return res;
            }
            set
            {
                if (Period == CFPeriod.NotSpecified)
                    return;
                if (value <= 0)
                {
                    // Zero or a negative count collapses the range to the single first date.
                    UntilDate = FirstDate;
                }
                else if (Period == CFPeriod.Day)
                {
                    // Five daily occurrences from Mar 1 end on Mar 5.
                    UntilDate = FirstDate.AddDays(value - 1.0);
                }
                else
                {
                    // With i_maxDates set, getListOfDates ignores UntilDate and stops after value
                    // dates, so the last one becomes the new limit; past dates are included
                    // because onlyFuture is false.
                    var dates = getListOfDates(false, value);
                    if (dates.Count > 0)
                        UntilDate = dates[dates.Count - 1];
                }
            }
        }

        public override void CopyDataFrom(CFEventData otherData)
        {
            // The cast throws if the source is a different event type.
            var otherRec = (CFRecurrent)otherData;
            if (ReferenceEquals(this, otherRec))
                return;
            base.CopyDataFrom(otherData);

            m_UntilDate = otherRec.m_UntilDate; // copied by value ...
            m_Period = otherRec.m_Period;

            // Duplicates the list so the two objects never share one list of numbers; the old
            // m_Numbers field is not copied.
            if (otherRec.m_NumberList == null)
                m_NumberList = null;
            else
                m_NumberList = new List<int>(otherRec.m_NumberList);
        }

        /// <summary>
        /// Tests whether the day picked by number lies between date1 and date2 inclusive, with both
        /// taken to lie in one period. When date2's day or weekday is smaller than date1's, the
        /// range wraps over the month or week end; from Wednesday to Monday, Thursday (4) and
        /// Sunday (0) both count.
        /// </summary>
        private static bool isNumberInsideInterval(int number, DateTime date1, DateTime date2, CFPeriod i_period)
        {
            bool ret = false;
            // Example: from Apr 10 to Apr 30, number 31 is clamped to April's 30 and counts; from
            // Jan 28 to Feb 3 with period Month the range wraps, so 30 and 2 both count.
            if (PeriodUtil.IsMonthPeriod(i_period))
            {
                // use the min of date2 and date1's month's end, to avoid having 27th of February counted
                // for a monthly event starting the 27th (if it's a leap year)
                if (i_period != CFPeriod.Month)
                    date2 = DateUtil.Min(date2, new DateTime(date1.Year, date1.Month, DateTime.DaysInMonth(date1.Year, date1.Month)));
                // number in [date1.day..date2.day]; a day past the month's end falls on its last day
                if (date1.Day <= date2.Day)
                    ret = (date1.Day <= number && Math.Min(number, DateTime.DaysInMonth(date2.Year, date2.Month)) <= date2.Day);
                else
                    ret = (date1.Day <= number || number <= date2.Day);
            }
            else if (PeriodUtil.IsWeekPeriod(i_period))
            {
                // use the min of date2 and this week's Saturday, to avoid events repeated 
                // every Thu and Sun inside a two week window starting on a Wednesday
                if(i_period != CFPeriod.Week)
                    date2 = DateUtil.Min(date2, date1.AddDays(6 - (int)date1.DayOfWeek));
                // Sunday first
                if(date1.DayOfWeek <= date2.DayOfWeek)
                    ret = (date1.DayOfWeek <= (DayOfWeek)number && (DayOfWeek)number <= date2.DayOfWeek);
                else
                    ret = (date1.DayOfWeek <= (DayOfWeek)number || (DayOfWeek)number <= date2.DayOfWeek);
            }
            return ret;
        }

        public string PeriodName { get { return PeriodUtil.AsString(Period); } }

        private void setNumberForFirstDate(bool reset=true)
        {
            // With reset, or when exactly one number is set, the list is emptied first;
            // ClearNumbers raises nothing, so the following AddNumber provides the notification.
            if(reset || numbersImpl.Count == 1)
                ClearNumbers();

            // Day periods keep the list empty because every day occurs.
            if (m_Period != CFPeriod.Day)
                AddNumber(getNumberForFirstDate());
        }

        /// <summary>
        /// Maps FirstDate to its number: weekday for week kinds, day of month for month kinds, and
        /// 0 for Day or NotSpecified.
        /// </summary>
        private int getNumberForFirstDate()
        {
            // for weeks, it's the day of the week
            int num = 0;
            if (PeriodUtil.IsWeekPeriod(m_Period))
            {
                num = (int)FirstDate.DayOfWeek;
            }
            else if (PeriodUtil.IsMonthPeriod(m_Period))
            {
                num = FirstDate.Day;
            }
            return num;
        }

        private DateTime getFirstDateForNumber(int num)
        {
            DateTime ret;
            if (PeriodUtil.IsWeekPeriod(m_Period))
            {
                // Week kinds count from the Sunday of FirstDate's week, so the result can fall
                // before FirstDate (FirstDate a Wednesday, number 1 gives the Monday before), and
                // getListOfDates skips it.
                var firstDayOfWeek = FirstDate.AddDays(-(int)FirstDate.DayOfWeek);
                ret = firstDayOfWeek.AddDays(num);
            }
            else if (PeriodUtil.IsMonthPeriod(m_Period))
            {
                // Month kinds take FirstDate's month with the day clamped to its length, so 31 in
                // February gives the 28th or 29th.
                if (num > DateTime.DaysInMonth(FirstDate.Year, FirstDate.Month)) // e.g. March 31st, for February
                    num = DateTime.DaysInMonth(FirstDate.Year, FirstDate.Month);
                ret = new DateTime(FirstDate.Year, FirstDate.Month, num);
            }
            else
            {
                ret = FirstDate;
            }
            return ret;
        }

        public void AddNumber(int num)
        {
            // Duplicates are ignored with no notification; the sort keeps the list ordered for
            // EqualTo and for getListOfDates.
            if (!numbersImpl.Contains(num))
            {
                numbersImpl.Add(num);
                numbersImpl.Sort();
                onPeriodDaysChanged();
            }
        }

        public void RemoveNumber(int num)
        {
            // Notifies even when num was absent; an emptied list is later refilled from the first
            // date by the Numbers getter.
            numbersImpl.Remove(num);
            onPeriodDaysChanged();
        }

        public void ClearNumbers()
        {
            numbersImpl.Clear();
        }

        private void onPeriodDaysChanged()
        {
            notifyPropertyChanged("PeriodDaysStr");
            onRecurrentCountChanged();
        }
        
        private void onRecurrentCountChanged()
        {
            notifyPropertyChanged("EventsCount");
        }

        /// <summary>
        /// Returns the live list, not a copy, and refills an empty list before returning; callers
        /// that change it directly skip sorting and notifications.
        /// </summary>
        public IList<int> Numbers
        {
            get
            {
                if (numbersImpl.Count == 0)
                    setNumberForFirstDate(reset: true);
                return numbersImpl;
            }
        }

        public string NumbersStr
        {
            get
            {
                string ret = "";
                // Uses numbersImpl, so an empty list gives "" (otherwise like "1; 15; 28") and is
                // never refilled.
                foreach (int num in numbersImpl)
                {
                    if (ret != "")
                        ret += "; ";
                    ret += num.ToString();
                }
                return ret;
            }
        }

        public string PeriodDaysStr
        {
            get 
            {
                // Month kinds show day numbers, week kinds abbreviated day names, and Day or
                // NotSpecified an empty string.
                if (PeriodUtil.IsMonthPeriod(m_Period))
                {
                    return NumbersStr;
                }
                else 
                { 
                    // there's nothing for any other periods
                    string ret = "";
                    if (PeriodUtil.IsWeekPeriod(m_Period))
                    {
                        foreach (int num in numbersImpl)
                        {
                            if (ret != "")
                                ret += "; ";
                            ret += DateUtil.AbbreviatedDayName(num);
                        }
                    }
                    return ret; 
                }
            }
        }

        public override bool CheckCorrectness(ref string io_errMsg)
        {
            // Every check runs rather than stopping at the first, and each message is appended to
            // io_errMsg so all problems are reported together.
            var ret = base.CheckCorrectness(ref io_errMsg);
            if (Period == CFPeriod.NotSpecified)
            {
                addNextMsg(ref io_errMsg, Res.Str(CultResources.STR_ErrorPeriodNotSpecified));
                ret = false;
            }
            if (FirstDate > UntilDate)
            {
                addNextMsg(ref io_errMsg, Res.Str(CultResources.STR_ErrorUntilEarlierFirst));
                ret = false;
            }
            // just to make sure. dunno - may be the date can be too far for some implementations of the calendar class
            if (UntilDate.Year >= (DateUtil.Today.Year + 8))
            {
                // An until date in a year eight or more years after the current year fails, for
                // instance any date in year Y+8 when today is in year Y.
                addNextMsg(ref io_errMsg, Res.Str(CultResources.STR_ErrorDateIsTooFar));
                ret = false;
            }
            return ret;
        }

        public override void PreviewPropagateInsert(out int o_count, out string o_strDates, out double o_amount, bool i_onlyFuture, int i_maxDates)
        {
            var dates = getListOfDates(i_onlyFuture);
            o_count = 0;
            o_strDates = "";
            o_amount = 0;
            foreach (DateTime date in dates)
            {
                // Visits the same dates propagateInsertEvents would create; stepPreviewPropagate
                // accumulates count, date text and amount within i_maxDates, and no event is
                // created here.
                stepPreviewPropagate(ref o_count, ref o_strDates, ref o_amount, i_maxDates, date, AmountDouble);
            }
        }


        /// <summary>
        /// add the recurrent events to all the account events that are > the recurrent event
        /// </summary>
        /// <param name="i_onlyFuture">only events after today's date - in case it's creating past events</param>
        public override void propagateInsertEvents(bool i_onlyFuture)
        {
            var dates = getListOfDates(i_onlyFuture);
            // indexes in the accounts where to start deleting the balance;
            // use the earliest (i.e. smallest) index from all the ones affected
            int firstLedgerIndex = -1;
            int firstTransferIndex = -1;

            foreach (DateTime date in dates)
            {
                CFEvent ev = new CFEvent();
                // Each event takes this recurrence's data and then its own date.
                ev.CopyDataFrom(this);
                ev.Date = date;
                ev.Recurrent = this; // need to do that after the cloning - otherwise it would override that value
                // The transfer account is set on the event only when this side is the source.
                if(IsTransferSource)
                {
                    ev.TransferAccount = TransferAccount;
                }
                m_Events.Add(ev);
                int transferIndex = 0;
                // massUpdate defers per-event balance work; the AfterMassChange calls below do one
                // recalculation from the earliest index touched.
                var ledgerIndex = ev.AddToAccount(out transferIndex, massUpdate:true);

                calcFirstIndex(ref firstLedgerIndex, ledgerIndex);
                calcFirstIndex(ref firstTransferIndex, transferIndex);
            }
            // -1 means no date produced an index, so recalculation starts at 0.
            Account.AfterMassChange(firstLedgerIndex < 0 ? 0 : firstLedgerIndex);
            if (IsTransfer)
            {
                TransferAccount.AfterMassChange(firstTransferIndex < 0 ? 0 : firstTransferIndex);
            }
        }


        /// <summary>
        /// collect dates to generate an event for: from the starting date, up to the final date (or the i_maxDates elems),
        /// only after today's date if i_onlyFuture
        /// </summary>
        /// <returns>a collection of dates</returns>
        public IList<DateTime> getListOfDates(bool i_onlyFuture, int i_maxDates = 0)
        {
            // The result is one static list shared by every instance and cleared on each call, so
            // a caller must use or copy it before the next call.
            IList<DateTime> ret = s_tmpDates;
            ret.Clear();

            // With no numbers (Day period), FirstDate alone seeds one series.
            int numNums = (numbersImpl.Count == 0 ? 1 : numbersImpl.Count);
            DateTime[] keepCurrentFirstPeriod = new DateTime[numNums];
            // keepCurrentFirstPeriod holds each series' first-period date; every later occurrence
            // is recomputed from it with the round count and the number, not from the previous
            // occurrence.
            DateTime[] curFirstPeriod = new DateTime[numNums];
            if (numNums == 1 && numbersImpl.Count == 0)
            {
                curFirstPeriod[0] = keepCurrentFirstPeriod[0] = FirstDate;
            }
            else
            {
                for (int i = 0; i < numNums; ++i)
                {
                    curFirstPeriod[i] = keepCurrentFirstPeriod[i] = getFirstDateForNumber(Numbers[i]);
                }
            }
            int increment = 0;
            // The loop ends once the first series passes UntilDate; with i_maxDates it runs until
            // that many dates are collected. If IncrementDate moves one week per round, numbers
            // {2,4} with a Wednesday FirstDate give Thu first, then Tue and Thu in each later
            // week.
            while (curFirstPeriod[0] <= UntilDate || i_maxDates > 0)
            {
                ++increment;
                for (int i = 0; i < numNums && (curFirstPeriod[i] <= UntilDate || i_maxDates > 0); ++i)
                {
                    var date = curFirstPeriod[i];
                    // Dates before FirstDate, before today when onlyFuture is set, or after
                    // UntilDate when no maximum is given are skipped but still advanced.
                    if (date >= FirstDate && (!i_onlyFuture || date >= DateUtil.Today) && (date <= UntilDate || i_maxDates > 0))
                        ret.Add(date);
                    if (i_maxDates > 0 && ret.Count >= i_maxDates)
                        return ret;
                    curFirstPeriod[i] = DateUtil.IncrementDate(keepCurrentFirstPeriod[i], Period, increment, numbersImpl.Count == 0 ? 0 : Numbers[i]);
                }
            }

            return ret;
        }

        [NonSerialized]
        static private List<DateTime> s_tmpDates = new List<DateTime>();

        public override bool EqualTo(CFEventData other)
        {
            if (!(other is CFRecurrent))
                return false;
            // Numbers are compared in order, which works because both lists are kept sorted; a
            // null list compares as empty because numbersImpl creates it.
            if (m_UntilDate != (other as CFRecurrent).m_UntilDate
                || m_Period != (other as CFRecurrent).m_Period
                || !numbersImpl.SequenceEqual((other as CFRecurrent).numbersImpl))
                return false;

            return base.EqualTo(other);
        }

    }

}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;

namespace CashFlowPlanner.Utils
{
    /// <summary>
    /// Date helpers: the sentinel dates, display strings, and day/week/month/period arithmetic
    /// used by recurrences, stats and the forms.
    /// </summary>
    public static class DateUtil
    {
        /// <summary>
        /// Marks a date that is not set (an open filter bound, an empty cell, an unset setting).
        /// It is the default DateTime, so a field never assigned reads as empty.
        /// </summary>
        public static readonly DateTime EmptyDate = default(DateTime);

        /// <summary> The earliest date; stats use it for "no balance received yet". </summary>
        public static readonly DateTime MinDate = DateTime.MinValue;

        /// <summary> The current date, without time of day. </summary>
        public static DateTime Today
        {
            get { return DateTime.Today; }
        }

        public static DateTime Min(DateTime d1, DateTime d2)
        {
            return d1 <= d2 ? d1 : d2;
        }

        public static DateTime Max(DateTime d1, DateTime d2)
        {
            return d1 >= d2 ? d1 : d2;
        }

        #region Formats

        private static CultureInfo s_LocalCulture;

        /// <summary>
        /// The culture of the machine's regional settings, which the program's language choice
        /// replaces on the UI thread. On .NET Framework a new thread starts with it, so it is read
        /// from one; Mono's threads inherit the creator's culture, and Mono takes the machine's
        /// locale from the environment (LANG), which InstalledUICulture gives.
        /// </summary>
        private static CultureInfo localCulture
        {
            get
            {
                if (s_LocalCulture == null)
                {
                    CultureInfo ci = null;
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        ci = CultureInfo.InstalledUICulture;
                    }
                    else
                    {
                        Thread reader = new Thread(() => { ci = Thread.CurrentThread.CurrentCulture; });
                        reader.Start();
                        reader.Join();
                    }
                    s_LocalCulture = ci ?? CultureInfo.CurrentCulture;
                }
                return s_LocalCulture;
            }
        }

        /// <summary>
        /// Date names and patterns for display: the machine's regional format when the
        /// "local date format" setting is on, otherwise the current (language) culture's.
        /// </summary>
        public static DateTimeFormatInfo DateTimeFormat
        {
            get
            {
                CYRIDORApplication app = CYRIDORApplication.TheInstance;
                if (app != null && app.Settings != null && app.Settings.UseLocalDateFormat)
                    return localCulture.DateTimeFormat;
                return Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            }
        }

        /// <summary> The date in the short date pattern of DateTimeFormat. </summary>
        public static string Date2Str(DateTime date)
        {
            DateTimeFormatInfo dtf = DateTimeFormat;
            return date.ToString(dtf.ShortDatePattern, dtf);
        }

        /// <summary> Abbreviated name of a week day given as (int)DayOfWeek, Sunday = 0. </summary>
        public static string AbbreviatedDayName(int dayOfWeek)
        {
            return DateTimeFormat.AbbreviatedDayNames[dayOfWeek];
        }

        /// <summary> Abbreviated name of the date's week day. </summary>
        public static string GetWeekDayShort(DateTime date)
        {
            return AbbreviatedDayName((int)date.DayOfWeek);
        }

        /// <summary>
        /// Position of the day within the week, 0 for the first day of the week of DateTimeFormat
        /// (Sunday or Monday, by culture) up to 6.
        /// </summary>
        public static int DayOfWeek2Int(DayOfWeek day)
        {
            return ((int)day - (int)DateTimeFormat.FirstDayOfWeek + 7) % 7;
        }

        /// <summary>
        /// Date formats of all specific cultures for import, keyed and sorted by short date
        /// pattern; the first culture of each distinct pattern is kept.
        /// </summary>
        public static SortedDictionary<String, DateTimeFormatInfo> GetAllDateFormats()
        {
            if (s_AllDateFormats == null)
            {
                var formats = new SortedDictionary<string, DateTimeFormatInfo>();
                foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    DateTimeFormatInfo df = ci.DateTimeFormat;
                    string key = df.ShortDatePattern;
                    if (!formats.ContainsKey(key))
                    {
                        formats.Add(key, df);
                    }
                }
                s_AllDateFormats = formats;
            }
            return s_AllDateFormats;
        }

        private static SortedDictionary<String, DateTimeFormatInfo> s_AllDateFormats;

        #endregion

        #region Arithmetic

        /// <summary> Whole calendar days from d1 to d2; negative when d2 is earlier. </summary>
        public static int GetDaysBetween(DateTime d1, DateTime d2)
        {
            return (d2.Date - d1.Date).Days;
        }

        /// <summary> Weeks from d1 to d2, with the part of a week as a fraction. </summary>
        public static double GetWeeksBetween(DateTime d1, DateTime d2)
        {
            return GetDaysBetween(d1, d2) / 7.0;
        }

        /// <summary>
        /// Months from d1 to d2: whole calendar months, plus the remaining days as a fraction of
        /// the month they fall in.
        /// </summary>
        public static double GetMonthsBetween(DateTime d1, DateTime d2)
        {
            if (d2 < d1)
                return -GetMonthsBetween(d2, d1);
            int months = wholeMonthsBetween(d1.Date, d2.Date);
            DateTime start = d1.Date.AddMonths(months);
            double rest = GetDaysBetween(start, d2) / (double)DateTime.DaysInMonth(start.Year, start.Month);
            return months + rest;
        }

        /// <summary>
        /// How many whole periods fit between the dates: the largest n for which
        /// IncrementDate(d1, period, n) is not after d2 (0 when d2 is before that).
        /// </summary>
        public static int GetPeriodsBetween(DateTime d1, DateTime d2, CFPeriod period)
        {
            if (d2 < d1)
                return 0;
            int days = periodDays(period);
            if (days > 0)
                return GetDaysBetween(d1, d2) / days;
            int months = periodMonths(period);
            if (months > 0)
                return wholeMonthsBetween(d1, d2) / months;
            return 0;
        }

        /// <summary>
        /// The date moved on by n periods. For month periods a day number (1..31) other than 0
        /// sets the day within the target month, capped at the month's last day, so a 31st
        /// shorter in one month comes back in the next.
        /// </summary>
        public static DateTime IncrementDate(DateTime date, CFPeriod period, int n, int number = 0)
        {
            int days = periodDays(period);
            if (days > 0)
                return date.AddDays((double)days * n);
            int months = periodMonths(period);
            if (months > 0)
            {
                DateTime ret = date.AddMonths(months * n);
                if (number > 0)
                {
                    int day = Math.Min(number, DateTime.DaysInMonth(ret.Year, ret.Month));
                    ret = ret.AddDays(day - ret.Day);
                }
                return ret;
            }
            return date;
        }

        /// <summary> Whole months m with d1.AddMonths(m) not after d2 (d2 not before d1). </summary>
        private static int wholeMonthsBetween(DateTime d1, DateTime d2)
        {
            int months = (d2.Year - d1.Year) * 12 + (d2.Month - d1.Month);
            if (months > 0 && d1.AddMonths(months) > d2)
                months--;
            return months;
        }

        /// <summary> Length in days of a day/week period, 0 for month periods. </summary>
        private static int periodDays(CFPeriod period)
        {
            switch (period)
            {
                case CFPeriod.Day: return 1;
                case CFPeriod.Week: return 7;
                case CFPeriod.TwoWeeks: return 14;
                case CFPeriod.ThreeWeeks: return 21;
                case CFPeriod.FourWeeks: return 28;
                default: return 0;
            }
        }

        /// <summary> Length in months of a month period, 0 for day/week periods. </summary>
        private static int periodMonths(CFPeriod period)
        {
            switch (period)
            {
                case CFPeriod.Month: return 1;
                case CFPeriod.TwoMonths: return 2;
                case CFPeriod.Quarter: return 3;
                case CFPeriod.HalfYear: return 6;
                case CFPeriod.Year: return 12;
                default: return 0;
            }
        }

        #endregion
    }
}

/*
 * Static helpers that turn the CFDirection and CFPeriod enums into localized display text through
 * Res.Str, negate a direction, and sort periods into week and month families. PeriodUtil builds
 * its text table once in the static constructor, indexed by each enum value's integer. CFRecurrent
 * uses its week and month checks to decide what its day numbers mean.
 */
using System;
using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model
{
    public static class DirectionUtil
    {
        public static string AsString(CFDirection dir)
        {
            switch (dir)
            {
                case CFDirection.Income: 
                    return Res.Str(CultResources.STR_Income);
                
                case CFDirection.Expense:
                    return Res.Str(CultResources.STR_Expense);
                
                case CFDirection.Unknown:
                    // Unknown shows a placeholder; any other value outside the switch gives an
                    // empty string.
                    return "<?>";

                default: return "";
            }
        }

        
        /// <summary>
        /// Swaps income and expense; Unknown or any other value is returned unchanged.
        /// </summary>
        public static CFDirection Negate(CFDirection dir)
        {
            switch (dir)
            {
                case CFDirection.Income:
                    return CFDirection.Expense;
                case CFDirection.Expense:
                    return CFDirection.Income;
            }
            return dir;
        }

    }

    public static class PeriodUtil
    {
        private static string[] allPeriods;

        static PeriodUtil()
        {
            // The array is sized by the count of enum values and indexed by value, so CFPeriod
            // values must run from 0 to count-1; anything else throws here or in AsString.
            allPeriods = new string[Enum.GetValues(typeof(CFPeriod)).GetLength(0)];
            allPeriods[(int)CFPeriod.NotSpecified] = "";
            allPeriods[(int)CFPeriod.Day] = Res.Str(CultResources.STR_PeriodDay);
            allPeriods[(int)CFPeriod.Week] = Res.Str(CultResources.STR_PeriodWeek);
            allPeriods[(int)CFPeriod.TwoWeeks] = Res.Str(CultResources.STR_PeriodTwoWeeks);
            allPeriods[(int)CFPeriod.Month] = Res.Str(CultResources.STR_PeriodMonth);
            allPeriods[(int)CFPeriod.TwoMonths] = Res.Str(CultResources.STR_PeriodTwoMonths);
            allPeriods[(int)CFPeriod.Quarter] = Res.Str(CultResources.STR_PeriodQuarter);
            allPeriods[(int)CFPeriod.ThreeWeeks] = Res.Str(CultResources.STR_PeriodThreeWeeks);
            allPeriods[(int)CFPeriod.FourWeeks] = Res.Str(CultResources.STR_PeriodFourWeeks);
            allPeriods[(int)CFPeriod.HalfYear] = Res.Str(CultResources.STR_PeriodHalfYear);
            allPeriods[(int)CFPeriod.Year] = Res.Str(CultResources.STR_PeriodYear);

        }
        public static string AsString(CFPeriod period)
        {
            return allPeriods[(int)period];
        }
        /// <summary>
        /// Returns the table itself, so an entry written by a caller also changes what AsString
        /// returns.
        /// </summary>
        public static string[] AllValues { get { return allPeriods; } }

        /// <summary>
        /// Day and NotSpecified belong to neither the week nor the month family.
        /// </summary>
        public static bool IsWeekPeriod(CFPeriod period)
        {
            return period == CFPeriod.Week || period == CFPeriod.TwoWeeks 
                || period == CFPeriod.ThreeWeeks || period == CFPeriod.FourWeeks;
        }

        public static bool IsMonthPeriod(CFPeriod period)
        {
            return period == CFPeriod.Month || period == CFPeriod.TwoMonths
                || period == CFPeriod.Quarter || period == CFPeriod.HalfYear
                || period == CFPeriod.Year;
        }

        /// <summary>
        /// Day with Day gives false because Day is in neither family, so CFRecurrent resets its
        /// numbers on such a switch.
        /// </summary>
        public static bool AreSimilarTypes(CFPeriod period1, CFPeriod period2)
        {
            return (IsWeekPeriod(period1) && IsWeekPeriod(period2))
                || (IsMonthPeriod(period1) && IsMonthPeriod(period2));
        }


    }

}

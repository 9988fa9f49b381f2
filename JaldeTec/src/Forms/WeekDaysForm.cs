using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The week days on which a weekly recurrence falls, stored as DayOfWeek values (Sunday = 0).
    /// </summary>
    public class WeekDaysForm : DaysForm
    {
        public WeekDaysForm()
        {
            // The boxes follow the culture's week, e.g. Monday first in most of Europe.
            int firstDay = (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; ++i)
            {
                int day = (firstDay + i) % 7;
                addDayBox(day, DateUtil.AbbreviatedDayName(day));
            }
        }
    }
}

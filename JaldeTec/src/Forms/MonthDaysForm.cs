using System.Windows.Forms;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The days of the month on which a monthly recurrence falls, 1 to 31. A day past the end of a
    /// shorter month falls on its last day.
    /// </summary>
    public class MonthDaysForm : DaysForm
    {
        public MonthDaysForm()
        {
            for (int day = 1; day <= 31; ++day)
            {
                // Narrow rows, so the whole month fits the days panel in four or five rows.
                addDayBox(day, day.ToString()).Margin = new Padding(3, 0, 3, 0);
            }
        }
    }
}

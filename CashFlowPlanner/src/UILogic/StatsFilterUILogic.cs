/*
 * Keeps the statistics date range and its shortcut checkboxes consistent with each other. The
 * picker handlers copy the date into the settings and recompute which shortcuts the date matches.
 * Each checkbox handler acts only when its box becomes checked: it moves one or both pickers and
 * unchecks shortcuts that no longer apply. bUpdatingDates is raised around those programmatic
 * picker changes, so a picker handler triggered by them updates the settings without recomputing
 * the checkboxes. Account and Settings must be set before any handler that reads them runs.
 */
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using CashFlowPlanner.Utils.UIWrappers;

namespace CashFlowPlanner.UILogic
{
public class StatsFilterUILogic
{
    public CFAccount Account
	{
		get { return m_Account; }
		set { m_Account = value; }
	}
	CFAccount m_Account;

    public CFStatsSettings Settings
	{
        get { return m_StatsSettings; }
        set { m_StatsSettings = value; }
	}
	CFStatsSettings m_StatsSettings;

    public DateBoxWrapper      StatFromDTPicker = new DateBoxWrapper();
    public DateBoxWrapper      StatToDTPicker = new DateBoxWrapper();

    public CheckBoxWrapper Jan1stCBox = new CheckBoxWrapper();
    public CheckBoxWrapper Dec31stCBox = new CheckBoxWrapper();
    public CheckBoxWrapper FromTodayCBox = new CheckBoxWrapper();
    public CheckBoxWrapper ToTodayCBox = new CheckBoxWrapper();
    public CheckBoxWrapper OnlyPastCBox = new CheckBoxWrapper();
    public CheckBoxWrapper OnlyFutureCBox = new CheckBoxWrapper();

    public void Data2UI()
    {
        // Needs Settings to be set; only the two dates are copied, not the checkbox states.
        StatFromDTPicker.Value = m_StatsSettings.From;
        StatToDTPicker.Value = m_StatsSettings.To;
    }

    public void UI2Data()
    {
        m_StatsSettings.From = StatFromDTPicker.Value;
        m_StatsSettings.To = StatToDTPicker.Value;
    }

    /// <summary>
    /// True only while a checkbox handler is setting picker values; it stops the picker handlers
    /// from unchecking the box being applied.
    /// </summary>
    bool bUpdatingDates = false;
    public void StatFromDate_ValueChanged()
    {
        m_StatsSettings.From = StatFromDTPicker.Value;
        if (!bUpdatingDates)
        {
            // Checked for the 1st of January of any year; any manual change to From also clears
            // both range presets.
            Jan1stCBox.Checked = StatFromDTPicker.Value.Month == 1 &&
                                 StatFromDTPicker.Value.Day == 1;
            FromTodayCBox.Checked = StatFromDTPicker.Value == DateUtil.Today;
            OnlyPastCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
        }
    }
    public void StatToDate_ValueChanged()
    {
        m_StatsSettings.To = StatToDTPicker.Value;
        if (!bUpdatingDates)
        {
            // Mirrors the From check: December 31st of any year checks Dec31stCBox.
            Dec31stCBox.Checked = StatToDTPicker.Value.Month == 12 &&
                                  StatToDTPicker.Value.Day == 31;
            ToTodayCBox.Checked = StatToDTPicker.Value == DateUtil.Today;
            OnlyPastCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
       }
    }

    public void Jan1stCBox_CheckedChanged()
    {
        if (Jan1stCBox.Checked) // calendar year
        {
            bUpdatingDates = true;
            // Keeps the picker's current year and moves From to its first day; unchecking the box
            // leaves the dates unchanged.
            StatFromDTPicker.Value = new System.DateTime(StatFromDTPicker.Value.Year,
                                                         1,
                                                         1);
            FromTodayCBox.Checked = false;
            OnlyPastCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
            bUpdatingDates = false;
        }
    }

    public void Dec31stCBox_CheckedChanged()
    {
        if (Dec31stCBox.Checked)
        {
            bUpdatingDates = true;
            StatToDTPicker.Value = new System.DateTime(StatToDTPicker.Value.Year,
                                                       12,
                                                       31);
            ToTodayCBox.Checked = false;
            OnlyPastCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
            bUpdatingDates = false;
        }
    }

    public void FromTodayCBox_CheckedChanged()
    {
        if (FromTodayCBox.Checked)
        {
            bUpdatingDates = true;
            StatFromDTPicker.Value = DateUtil.Today;
            Jan1stCBox.Checked = false;
            OnlyPastCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
            bUpdatingDates = false;
        }
    }

    public void ToTodayCBox_CheckedChanged()
    {
        if (ToTodayCBox.Checked)
        {
            bUpdatingDates = true;
            StatToDTPicker.Value = DateUtil.Today;
            Dec31stCBox.Checked = false;
            OnlyPastCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
            bUpdatingDates = false;
        }
    }

    public void OnlyPastCBox_CheckedChanged()
    {
        if (OnlyPastCBox.Checked)
        {
            bUpdatingDates = true;
            // From starts at the account's earliest event, or at today when there are no events,
            // so the range covers every past event.
            StatFromDTPicker.Value = Account.EarliestEvent != null
                                   ? Account.EarliestEvent.Date
                                   : DateUtil.Today;
            StatToDTPicker.Value = DateUtil.Today;
            Jan1stCBox.Checked = false;
            Dec31stCBox.Checked = false;
            FromTodayCBox.Checked = false;
            OnlyFutureCBox.Checked = false;
            bUpdatingDates = false;
        }
    }

    public void OnlyFutureCBox_CheckedChanged()
    {
        if (OnlyFutureCBox.Checked)
        {
            bUpdatingDates = true;
            StatFromDTPicker.Value = DateUtil.Today;
            // DateUtil.Max keeps To no earlier than today, so the range never ends before its From
            // of today, even when the latest event lies in the past.
            StatToDTPicker.Value = Account.LatestEvent != null
                                 ? DateUtil.Max(Account.LatestEvent.Date, DateUtil.Today)
                                 : DateUtil.Today;
            Jan1stCBox.Checked = false;
            Dec31stCBox.Checked = false;
            OnlyPastCBox.Checked = false;
            bUpdatingDates = false;
        }
    }
}
}

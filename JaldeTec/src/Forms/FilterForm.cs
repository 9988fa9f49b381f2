/*
 * A filter panel for an account's event list. The constructor builds the controls and embeds a
 * FilterTrees view in TreesPanel, DisplayOn moves panel1 into a host control, and InitFromAccount
 * binds the account's filter and its filtered totals. Setting Filter copies the filter's values
 * into the controls through filter2form, with m_InitingForm set so the change handlers don't write
 * those values back. After that, each user edit is sent to m_CyridorEditor.UpdateFilterItem by
 * property name. Totals refresh on the list's OnTotalsChange event, and the sum boxes are filled
 * only while the panel is expanded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;
using JaldeTec.Controls;

namespace JaldeTec.Forms
{
  public partial class FilterForm : Form
  {
    private CFEventFilter m_Filter;

    private FilterTrees m_FilterTrees;

    private ICFFilteredTotals m_Totals;

    private ICATCEditor m_CyridorEditor;
    /// <summary>
    /// True only while filter2form runs; handlers check it so that loading controls from the filter
    /// is not sent back as edits.
    /// </summary>
    bool m_InitingForm;

    /// <summary>
    /// Starts collapsed; the income, expense and margin boxes are filled only while this is false.
    /// </summary>
    private bool m_Collapsed = true;

    #region ctors
    public FilterForm(ICATCEditor cyridorEditor)
    {
      InitializeComponent();

      m_CyridorEditor = cyridorEditor;
      m_FilterTrees = new FilterTrees(cyridorEditor);
      // Moves the tree view's panel into TreesPanel; m_FilterTrees still gets its filter
      // separately in filter2form.
      m_FilterTrees.DisplayOn(TreesPanel);
    } 
    #endregion
    public void DisplayOn(Control i_ParentControl)  { panel1.Parent = i_ParentControl; }

    public CFEventFilter Filter
    {
      get { return m_Filter; }
      set
      {
        // Reference check: assigning the same filter again does not reload the controls.
        if (m_Filter == value)
          return;

        m_Filter = value;

        filter2form();
      }
    }

    public void InitFromAccount(CFAccount acc)
    {
      Filter = acc.Filter;

      // Filter is assigned first, so filter2form has already checked the open-ended box; the
      // picker is then just given a useful date, and its ValueChanged handler returns early
      // because that box is checked.
      if (m_Filter.From == DateUtil.EmptyDate)
        FromDTPicker.Value = acc.EarliestEvent == null ? DateUtil.Today : acc.EarliestEvent.Date;
      if (m_Filter.To == DateUtil.EmptyDate)
        ToDTPicker.Value = acc.LatestEvent == null ? DateUtil.Today : acc.LatestEvent.Date;

      m_Totals = acc.FilteredList;
      acc.FilteredList.OnTotalsChange += FilteredList_OnTotalsChange;
      // Fills the count label now instead of waiting for the first change event.
      FilteredList_OnTotalsChange();
    }

    Color getColorForValue(double val)
    {
      // Values below DecimalHelper.Epsilon are red; all others, including NaN, are dark green.
      return !(val < DecimalHelper.Epsilon) ? Color.DarkGreen : Color.Red;
    }

    private void FilteredList_OnTotalsChange()
    {
      if (m_Totals == null)
        return;

      // The shown/all counts are updated whatever the collapsed state; only the sums below are
      // skipped while collapsed.
      FilterCountLabel.Text = string.Format(Res.Str(CultResources.STR_FilterCountLabel), m_Totals.ShownEvents, m_Totals.AllEvents);

      if (Collapsed)
        return;

      IncomeSumBox.Text = DecimalHelper.Number2DisplayString(m_Totals.TotalIncome);
      ExpenseSumBox.Text = DecimalHelper.Number2DisplayString(m_Totals.TotalExpenditure);

      MarginBox.Text = DecimalHelper.Number2DisplayString(m_Totals.TotalMargin);
      MarginBox.ForeColor = getColorForValue(m_Totals.TotalMargin);
    }

    public event SimpleHandler OnCollapsedChange;

    public bool Collapsed
    {
      get { return m_Collapsed; }
      set
      {
        // Nothing happens, and OnCollapsedChange is not raised, when the value is unchanged.
        if (m_Collapsed != value)
        {
          m_Collapsed = value;

          if (m_Collapsed)
          {
            // Index 1 is the down arrow in imageList1 and index 0 the up arrow.
            ShowButton.ImageIndex = 1;
            TotalGroup.Visible = false;
          }
          else
          {
            ShowButton.ImageIndex = 0;
            TotalGroup.Visible = true;
            // Sums were skipped while collapsed, so they are refreshed on expand.
            FilteredList_OnTotalsChange();
          }
          // raise event
          if (OnCollapsedChange != null)
          {
            OnCollapsedChange();
          }
        }
      }
    }

    /// <summary>
    /// Shows the caller's selected sum, colored by the same rule as the margin.
    /// </summary>
    public void UpdateSelectedSum(double sum)
    {
      SelectedSumBox.Text = DecimalHelper.Number2DisplayString(sum);
      SelectedSumBox.ForeColor = getColorForValue(sum);
    }

    #region private
    void filter2form()
    {
      // Each control change below would otherwise fire its handler and send the same value back;
      // finally clears the flag even if a step throws.
      m_InitingForm = true;
      try
      {
        FilterOnCheckBox.Checked = m_Filter.IsOn;
        SearchTextBox.Text = m_Filter.SearchText;

        // EmptyDate marks an open start; the picker then keeps its previous date and is disabled
        // rather than cleared.
        FromOldestDateCB.Checked = m_Filter.From == DateUtil.EmptyDate;
        FromDTPicker.Enabled = !FromOldestDateCB.Checked;
        if (m_Filter.From != DateUtil.EmptyDate)
          FromDTPicker.Value = m_Filter.From;

        ToFarthestDateCB.Checked  = m_Filter.To == DateUtil.EmptyDate;
        ToDTPicker.Enabled = !ToFarthestDateCB.Checked;
        if (m_Filter.To != DateUtil.EmptyDate)
          ToDTPicker.Value = m_Filter.To;

        // Setting Text raises MinAmountBox_TextChanged, which returns at once because of the flag.
        MinAmountBox.Text = m_Filter.MinAmount.ToString();

        AdjusterCB.Checked = m_Filter.IncludeAdjusters;

        // FilterTrees loads its trees under its own init flag.
        m_FilterTrees.Filter = Filter;
      }
      finally
      {
        m_InitingForm = false;
      }
    }


    private void FilterOnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // This part runs even during filter2form; only the UpdateFilterItem call is skipped then.
      FieldsGroup.Enabled = FilterOnCheckBox.Checked;

      if (!m_InitingForm)
        m_CyridorEditor.UpdateFilterItem(m_Filter, "IsOn", FilterOnCheckBox.Checked);

      // Turning the filter on expands the totals and turning it off collapses them, and the search
      // row and count label are shown or hidden along with it.
      if(m_Filter.IsOn && Collapsed)
        Collapsed = false;
      else if(!m_Filter.IsOn && !Collapsed)
        Collapsed = true;

      FilterCountLabel.Visible = m_Filter.IsOn;
      SearchLabel.Visible = m_Filter.IsOn;
      SearchTextBox.Visible = m_Filter.IsOn;
      ClearSearchButton.Visible = m_Filter.IsOn;
    }

    private void MinAmountBox_TextChanged(object sender, EventArgs e)
    {
      if (m_InitingForm)
        return;

      // Assigning Text puts the caret at 0, so it is put back one place left of where it was:
      // typing 'a' after '12' (caret 3) leaves '12' with the caret at 2.
      int ss = MinAmountBox.SelectionStart;
      MinAmountBox.Text = EventFormBase.RemoveNonDigits(MinAmountBox.Text);
      if (MinAmountBox.SelectionStart == 0 && ss > 0)
        MinAmountBox.SelectionStart = ss - 1;

      // Digits and one decimal point remain here; an empty box or a lone point means 0, and an
      // amount past Int32.MaxValue filters at that value.
      double minAmount;
      double.TryParse(MinAmountBox.Text.Replace(DecimalHelper.WrongDecimalSymbol, DecimalHelper.CurrentDecimalSymbol), out minAmount);
      // The cast truncates toward zero, so '12.7' filters at 12.
      m_CyridorEditor.UpdateFilterItem(m_Filter, "MinAmount", (int)Math.Min(minAmount, Int32.MaxValue));
    }

    private void FromOldestDateCB_CheckedChanged(object sender, EventArgs e)
    {
      if (m_InitingForm)
        return;

      // Checking the box puts the picker on the account's earliest event date, if there is one,
      // before disabling it; that assignment's ValueChanged returns early because the box is
      // already checked.
      if(FromOldestDateCB.Checked)
      {
        CFEvent EarliestEvent = m_CyridorEditor.ThePlan.ActiveAccount.EarliestEvent;
        if(EarliestEvent != null)
          FromDTPicker.Value = EarliestEvent.Date;
      }
      FromDTPicker.Enabled = !FromOldestDateCB.Checked;

      // Checked stores EmptyDate, meaning no lower bound; unchecked stores whatever date the
      // picker shows.
      m_CyridorEditor.UpdateFilterItem(m_Filter, "From"
        , FromOldestDateCB.Checked ? DateUtil.EmptyDate : FromDTPicker.Value);
    }

    private void ToFarthestDateCB_CheckedChanged(object sender, EventArgs e)
    {
      if (m_InitingForm)
        return;

      // Unlike the From box, checking this leaves the picker's date as it is.
      ToDTPicker.Enabled = !ToFarthestDateCB.Checked;

      m_CyridorEditor.UpdateFilterItem(m_Filter, "To"
        , ToFarthestDateCB.Checked ? DateUtil.EmptyDate : ToDTPicker.Value);
    }

    private void FromDTPicker_ValueChanged(object sender, EventArgs e)
    {
      // While the box is checked the stored bound stays EmptyDate, so picker changes are ignored.
      if (m_InitingForm || FromOldestDateCB.Checked)
        return;

      m_CyridorEditor.UpdateFilterItem(m_Filter, "From", FromDTPicker.Value);
    }

    private void ToDTPicker_ValueChanged(object sender, EventArgs e)
    {
      if (m_InitingForm || ToFarthestDateCB.Checked)
        return;

      m_CyridorEditor.UpdateFilterItem(m_Filter, "To", ToDTPicker.Value);
    }

    private void ShowButton_Click(object sender, EventArgs e)
    {
      Collapsed = !Collapsed;
    }

    private void AdjusterCB_CheckedChanged(object sender, EventArgs e)
    {
      if (m_InitingForm)
        return;

      m_CyridorEditor.UpdateFilterItem(m_Filter, "IncludeAdjusters", AdjusterCB.Checked);
    }

    private void SearchTextBox_TextChanged(object sender, EventArgs e)
    {
      if (m_InitingForm)
        return;

      m_CyridorEditor.UpdateFilterItem(m_Filter, "SearchText", SearchTextBox.Text);
    }

    private void ClearSearchButton_Click(object sender, EventArgs e)
    {
      // Goes through SearchTextBox_TextChanged, which sends the empty text to the filter.
      SearchTextBox.Text = "";
    }
    #endregion
  }
}

/*
 * Shows cash-flow statistics for one account as tab content: summary boxes, income and expense
 * tables and histograms, a per-month table and chart, and a moving-balance line. The pickers and
 * checkboxes are reached by a StatsFilterUILogic through get/set delegates, so that logic reads
 * and writes them without holding the controls. BindToPlan supplies the account and the settings.
 * The Settings setter loads the settings into the controls and subscribes Recalculate to
 * Settings.OnChange. Recalculate copies the controls back into the settings, recomputes the one
 * shared CFStats object and redraws every view from it, and does nothing until both Account and
 * Settings are set.
 */
using System;
using System.Windows.Forms;
using NPlot;
using CashFlowPlanner;
using CashFlowPlanner.Utils;
using CashFlowPlanner.Stats;
using CashFlowPlanner.Model;
using CashFlowPlanner.UILogic;
using CashFlowPlanner.Undo;
namespace JaldeTec.Forms {
  public partial class TabStatsForm : Form, ITabContentForm {

    /// <summary>
    /// The filter trees are created here from the same editor that AdjusterCB_CheckedChanged uses.
    /// Each GetValue/SetValue pair lets uiLogic read and write one control by name without a
    /// reference to the control.
    /// </summary>
    public TabStatsForm( ICATCEditor cyridorEditor ) {
      InitializeComponent();
      m_CyridorEditor = cyridorEditor;
      m_FilterTrees = new FilterTrees( cyridorEditor );
      m_FilterTrees.DisplayOn( TreesPanel );
      uiLogic.StatFromDTPicker.GetValue += () => StatFromDTPicker.Value;
      uiLogic.StatFromDTPicker.SetValue += v => StatFromDTPicker.Value = v;
      uiLogic.StatToDTPicker.GetValue += () => StatToDTPicker.Value;
      uiLogic.StatToDTPicker.SetValue += v => StatToDTPicker.Value = v;
      uiLogic.Jan1stCBox.GetValue += () => Jan1stCBox.Checked;
      uiLogic.Jan1stCBox.SetValue += v => Jan1stCBox.Checked = v;
      uiLogic.Dec31stCBox.GetValue += () => Dec31stCBox.Checked;
      uiLogic.Dec31stCBox.SetValue += v => Dec31stCBox.Checked = v;
      uiLogic.FromTodayCBox.GetValue += () => FromTodayCBox.Checked;
      uiLogic.FromTodayCBox.SetValue += v => FromTodayCBox.Checked = v;
      uiLogic.ToTodayCBox.GetValue += () => ToTodayCBox.Checked;
      uiLogic.ToTodayCBox.SetValue += v => ToTodayCBox.Checked = v;
      uiLogic.OnlyPastCBox.GetValue += () => OnlyPastCBox.Checked;
      uiLogic.OnlyPastCBox.SetValue += v => OnlyPastCBox.Checked = v;
      uiLogic.OnlyFutureCBox.GetValue += () => OnlyFutureCBox.Checked;
      uiLogic.OnlyFutureCBox.SetValue += v => OnlyFutureCBox.Checked = v;
    }


    /// <summary>
    /// Account is stored only in uiLogic; Recalculate and the chart methods read it back through
    /// this property.
    /// </summary>
    public CFAccount Account {
      get { return uiLogic.Account; }
      set { uiLogic.Account = value; }
    }

    public CFStatsSettings Settings {
      get { return uiLogic.Settings; }
      set {
        // Assigning the same settings again returns early, so Recalculate is never subscribed
        // twice to one OnChange.
        if ( value == Settings )
          return;
        // Unsubscribing the old settings first stops a plan that is no longer bound from
        // triggering recalculation of this tab.
        if ( null != Settings )
          Settings.OnChange -= Recalculate;
        uiLogic.Settings = value;
        if ( null != Settings ) {
          // Data2UI runs only after uiLogic.Settings holds the new value, so the controls show the
          // new settings and not the old ones.
          uiLogic.Data2UI();
          m_FilterTrees.Filter = Settings.Filter;
          // Setting Checked raises CheckedChanged when the value differs, which passes the value
          // back through m_CyridorEditor.
          AdjusterCB.Checked = Settings.Filter.IncludeAdjusters;
          Settings.OnChange += Recalculate;
        }
      }
    }

    private FilterTrees m_FilterTrees;
    /// <summary>
    /// One CFStats instance is reused; every Recalc overwrites the data that the boxes, grids and
    /// charts read.
    /// </summary>
    private CFStats m_Stats = new CFStats();
    private StatsFilterUILogic uiLogic = new StatsFilterUILogic();
    private CashFlowPlanner.Undo.ICATCEditor m_CyridorEditor;


    //##############################################
    // interface ITabContentForm

    public void DisplayOn( Control i_ParentControl ) {
      // Only panel1 is moved into the host control, so the form's content appears there without
      // the form itself being shown.
      panel1.Parent = i_ParentControl;
    }

    public void BindToPlan( CashFlowPlan i_Plan ) {
      // Account is set before Settings, so both are present once the Settings setter has
      // subscribed Recalculate.
      Account = i_Plan.ActiveAccount;
      Settings = i_Plan.StatsSettings;
    }

    public void UnbindFromPlan() {
      Account = null;
      // Setting Settings to null unsubscribes Recalculate from the plan's settings through the
      // setter.
      Settings = null;
    }




    private void recalcButton_Click( object sender, EventArgs e ) {
      Recalculate();
    }

    public void Recalculate() {
      // Without an account or settings there is nothing to compute, and the previous results stay
      // on screen.
      if ( null == Settings || null == Account )
        return;
      Cursor.Current = Cursors.WaitCursor;
      try {
        // UI2Data comes first so that Recalc sees the current picker and checkbox values and not
        // the values from the last load.
        uiLogic.UI2Data();
        m_Stats.Recalc( Account, Settings );
        refreshTopArea();
        refreshTables();
        refreshExpenseChart();
        refreshIncomeChart();
        refreshMonthChart();
        refreshBalanceChart();
      }
      finally {
        Cursor.Current = Cursors.Default;
      }
      // showStats runs after the finally block, so if any step throws, the cursor is still
      // restored but the panel is not made visible.
      showStats();
    }

    private void refreshTopArea() {
      StartBalanceBox.Text = DecimalHelper.Number2DisplayString( m_Stats.StartBalanceDouble );
      EndBalanceBox.Text = DecimalHelper.Number2DisplayString( m_Stats.EndBalanceDouble );
      IncomeSumBox.Text = DecimalHelper.Number2DisplayString( m_Stats.IncomeStats.Sum );
      ExpenseSumBox.Text = DecimalHelper.Number2DisplayString( m_Stats.ExpenseStats.Sum );
      MarginBox.Text = DecimalHelper.Number2DisplayString( m_Stats.MarginDouble );
      // A margin of exactly 0 counts as a loss here and is shown in red; only a positive margin
      // turns dark green.
      if ( m_Stats.Margin <= 0 ) {
        MarginBox.ForeColor = System.Drawing.Color.Red;
      }
      else {
        MarginBox.ForeColor = System.Drawing.Color.DarkGreen;
      }
    }

    private void refreshTables() {
      // Clearing each DataSource first makes the BindingSource rebind, so a grid re-reads its list
      // even when Recalc leaves the same list instance in place.
      IncomeStatsBindingSource.DataSource = null;
      ExpenseStatsBindingSource.DataSource = null;
      IncomeStatsBindingSource.DataSource = m_Stats.IncomeStats.TheList;
      ExpenseStatsBindingSource.DataSource = m_Stats.ExpenseStats.TheList;
      MonthStatsBindingSource.DataSource = null;
      MonthStatsBindingSource.DataSource = m_Stats.MonthsStats.TheList;
    }

    /// <summary>
    /// This brush and the expense brush below are shared by the per-event charts and the month
    /// chart, so incomes and expenses look the same in both.
    /// </summary>
    readonly IRectangleBrush _IncomeBrush = new NPlot.RectangleBrushes.Vertical( System.Drawing.Color.Green, System.Drawing.Color.White );

    readonly IRectangleBrush _ExpenseBrush = new NPlot.RectangleBrushes.HorizontalCenterFade( System.Drawing.Color.Red, System.Drawing.Color.White );

    private void refreshStatChart( NPlot.Windows.PlotSurface2D chart,
                                   CFEventListStats listStats,
                                   string sTitle,
                                   string sLabelName,
                                   IRectangleBrush brush ) {
      chart.Clear();
      // The chart is cleared and repainted empty when there is no data, including the case of a
      // single entry whose sum is 0.
      if ( null == Account || null == Settings ||
           listStats.IsEmpty ||
           listStats.TheList.Count == 1 && listStats.TheList[0].Sum == 0 ) {
        chart.Refresh();
        return;
      }
      // One trailing zero column is always added after the entries, with an empty label; for
      // example 3 events give 4 columns, sums[0..2] from the list and sums[3] = 0.
      int numCol = Math.Max( listStats.TheList.Count + 1, 2 );
      double[] sums = new double[numCol];
      for ( int idx = 0; idx < numCol; idx++ ) {
        if ( idx < listStats.TheList.Count ) {
          sums[idx] = listStats.TheList[idx].Sum;
        }
        else {
          sums[idx] = 0;
        }
      }
      HistogramPlot histo = new HistogramPlot();
      histo.DataSource = sums;
      histo.Pen = System.Drawing.Pens.DarkGray;
      histo.Filled = true;
      histo.RectangleBrush = brush;
      histo.BaseWidth = 0.5f;
      histo.Label = sLabelName;
      chart.Add( histo );
      // The label axis is built from the XAxis1 the chart holds after the histogram is added.
      // Labels sit at the same integer positions as the bars, so label idx names bar idx.
      LabelAxis xaxis = new LabelAxis( chart.XAxis1 );
      for ( int idx = 0; idx < numCol; idx++ ) {
        if ( idx < listStats.TheList.Count ) {
          xaxis.AddLabel( listStats.TheList[idx].EventName, idx );
        }
        else {
          xaxis.AddLabel( "", idx );
        }
      }
      xaxis.TicksBetweenText = true;
      // Fixing the Y minimum at 0 makes every bar rise from zero, whatever range the chart would
      // pick from the data.
      chart.YAxis1.WorldMin = 0;
      chart.YAxis1.NumberFormat = "{0:N0}";
      chart.XAxis1 = xaxis;
      chart.Title = sTitle;
      chart.XAxis1.TicksLabelAngle = 45;
      chart.Refresh();
    }

    //###################################
    // private Methods: Charting

    private void refreshExpenseChart() {
      refreshStatChart( ExpenseChart, m_Stats.ExpenseStats,
                        CultResources.STR_ExpenseStatistics,
                        CultResources.STR_Expenses,
                        _ExpenseBrush );
    }

    private void refreshIncomeChart() {
      refreshStatChart( IncomeChart, m_Stats.IncomeStats,
                        CultResources.STR_IncomeStatistics,
                        CultResources.STR_Incomes,
                        _IncomeBrush );
    }

    private void refreshMonthChart() {
      refreshMonthChartImpl( MonthStatChart, m_Stats.MonthsStats,
                             CultResources.STR_StatsByMonth );
    }

    private void refreshMonthChartImpl( NPlot.Windows.PlotSurface2D chart,
                                        CFPeriodStatsListBase listStats,
                                        string sTitle ) {
      chart.Clear();
      if ( null == Account || null == Settings ||
           listStats.IsEmpty ||
           listStats.Count == 1 && listStats[0].ExpenseSum == 0 && listStats[0].IncomeSum == 0 ) {
        chart.Refresh();
        return;
      }
      // Unlike the per-event chart, no extra column is appended when there are two or more
      // periods; a single period gets a second, zero column so the axis still spans two positions.
      int numCol = Math.Max( listStats.Count, 2 );
      double[] exp = new double[numCol];
      double[] inc = new double[numCol];
      for ( int idx = 0; idx < numCol; idx++ ) {
        if ( idx < listStats.Count ) {
          exp[idx] = listStats[idx].ExpenseSum;
          inc[idx] = listStats[idx].IncomeSum;
        }
        else {
          exp[idx] = 0;
          inc[idx] = 0;
        }
      }
      {
        HistogramPlot histoInc = new HistogramPlot();
        histoInc.DataSource = inc;
        histoInc.Pen = System.Drawing.Pens.DarkGray;
        histoInc.Filled = true;
        histoInc.RectangleBrush = _IncomeBrush;
        histoInc.BaseWidth = 0.5f;
        // The offsets of -0.1 and +0.1 place the income bar and the expense bar of each period
        // side by side around the same integer position.
        histoInc.BaseOffset = -0.1;
        histoInc.Label = CultResources.STR_Incomes;
        chart.Add( histoInc );
        HistogramPlot histoExp = new HistogramPlot();
        histoExp.DataSource = exp;
        histoExp.Pen = System.Drawing.Pens.DarkGray;
        histoExp.Filled = true;
        histoExp.RectangleBrush = _ExpenseBrush;
        histoExp.BaseWidth = 0.5f;
        histoExp.BaseOffset = 0.1;
        histoExp.Label = CultResources.STR_Expenses;
        chart.Add( histoExp );
      }
      LabelAxis xaxis = new LabelAxis( chart.XAxis1 );
      for ( int idx = 0; idx < numCol; idx++ ) {
        if ( idx < listStats.Count ) {
          xaxis.AddLabel( listStats[idx].PeriodStr, idx );
        }
        else {
          xaxis.AddLabel( "", idx );
        }
      }
      xaxis.TicksBetweenText = true;
      chart.YAxis1.WorldMin = 0;
      chart.YAxis1.NumberFormat = "{0:N0}";
      chart.XAxis1 = xaxis;
      chart.Title = sTitle;
      chart.XAxis1.TicksLabelAngle = 45;
      chart.Legend = new Legend();
      chart.Legend.BackgroundColor = System.Drawing.Color.LightGray;
      chart.Legend.HorizontalEdgePlacement = Legend.Placement.Outside;
      chart.Legend.VerticalEdgePlacement = Legend.Placement.Inside;
      // With one legend item per column, Incomes and Expenses appear next to each other in a
      // single row.
      chart.Legend.NumberItemsVertically = 1;
      chart.Refresh();
    }

    private void refreshBalanceChart() {
      refreshBalanceChartImpl( BalanceStatChart, m_Stats.MonthsStats,
                             CultResources.STR_MovingBalance );
    }

    private void refreshBalanceChartImpl( NPlot.Windows.PlotSurface2D chart,
                                        CFPeriodStatsListBase listStats,
                                        string sTitle ) {
      chart.Clear();
      if ( null == Account || null == Settings ||
           listStats.IsEmpty ||
           listStats.Count == 1 && listStats[0].EndBalance == 0 ) {
        chart.Refresh();
        return;
      }
      // Point 0 is the start balance and point i is the end balance of period i-1. For example 2
      // months give 3 points: start, end of month 1, end of month 2. A single month still gets 3
      // points, the last one 0.
      int numCol = Math.Max( listStats.Count + 1, 3 );
      double[] balances = new double[numCol];
      balances[0] = m_Stats.StartBalanceDouble;
      for ( int idx = 1; idx < numCol; idx++ ) {
        if ( idx - 1 < listStats.Count ) {
          balances[idx] = listStats[idx - 1].EndBalance;
        }
        else {
          balances[idx] = 0;
        }
      }
      {
        LinePlot linePlot = new LinePlot();
        linePlot.DataSource = balances;
        linePlot.Color = System.Drawing.Color.Blue;
        linePlot.ShadowColor = System.Drawing.Color.DarkGray;
        linePlot.Pen = new System.Drawing.Pen( System.Drawing.Color.Blue, 2 );
        linePlot.Pen.Width = 2;
        linePlot.Shadow = true;
        linePlot.Label = CultResources.STR_Balance;
        linePlot.ShowInLegend = true;
        chart.Add( linePlot );
      }
      LabelAxis xaxis = new LabelAxis( chart.XAxis1 );
      for ( int idx = 1; idx < numCol; idx++ ) {
        if ( idx - 1 < listStats.Count ) {
          // Each period label goes at idx - 0.5, halfway between the balance before that period
          // and its end balance; for example the first month's label sits at 0.5, between points 0
          // and 1.
          xaxis.AddLabel( listStats[idx - 1].PeriodStr, idx - 0.5 );
        }
        else {
          xaxis.AddLabel( "", idx - 0.5 );
        }
      }
      xaxis.TicksBetweenText = true;
      chart.YAxis1.NumberFormat = "{0:N0}";
      chart.XAxis1 = xaxis;
      chart.Title = sTitle;
      chart.XAxis1.TicksLabelAngle = 45;
      chart.Legend = new Legend();
      chart.Legend.BackgroundColor = System.Drawing.Color.LightGray;
      chart.Legend.HorizontalEdgePlacement = Legend.Placement.Outside;
      chart.Legend.VerticalEdgePlacement = Legend.Placement.Inside;
      // WorldMin is read after the line has been added and the axis assigned, so it reflects the
      // plotted balances. A positive minimum is lowered to 0; a negative one keeps its range.
      if ( 0 < chart.YAxis1.WorldMin ) {
        chart.YAxis1.WorldMin = 0;
      }
      else if ( chart.YAxis1.WorldMin < 0 ) {
        //X-axis should be at 0
        double[] zeroPoints = new double[numCol];
        // This all-zero line spans the same numCol points as the balances, draws the zero level in
        // black and is kept out of the legend.
        LinePlot linePlot = new LinePlot();
        linePlot.DataSource = zeroPoints;
        linePlot.Color = System.Drawing.Color.Black;
        linePlot.Shadow = false;
        linePlot.ShowInLegend = false;
        chart.Add( linePlot );
      }
      chart.Refresh();
    }


    /// <summary>
    /// The picker and checkbox handlers below only forward to uiLogic, which holds the rules for
    /// how these controls affect one another.
    /// </summary>
    private void StatFromDTPicker_ValueChanged( object sender, EventArgs e ) {
      uiLogic.StatFromDate_ValueChanged();
    }
    private void StatToDTPicker_ValueChanged( object sender, EventArgs e ) {
      uiLogic.StatToDate_ValueChanged();
    }
    private void Jan1stCBox_CheckedChanged( object sender, EventArgs e ) {
      uiLogic.Jan1stCBox_CheckedChanged();
    }

    private void Dec31stCBox_CheckedChanged( object sender, EventArgs e ) {
      uiLogic.Dec31stCBox_CheckedChanged();
    }

    private void FromTodayCBox_CheckedChanged( object sender, EventArgs e ) {
      uiLogic.FromTodayCBox_CheckedChanged();
    }

    private void ToTodayCBox_CheckedChanged( object sender, EventArgs e ) {
      uiLogic.ToTodayCBox_CheckedChanged();
    }




    private void OnlyPastCBox_CheckedChanged( object sender, EventArgs e ) {
      uiLogic.OnlyPastCBox_CheckedChanged();
    }

    private void OnlyFutureCBox_CheckedChanged( object sender, EventArgs e ) {
      uiLogic.OnlyFutureCBox_CheckedChanged();
    }

    private void MonthGrid_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e ) {
      // The row is cast to CFMonthStats, so MonthGrid must stay bound to the months list that
      // refreshTables assigns.
      DataGridViewCell cell = MonthGrid[e.ColumnIndex, e.RowIndex];
      String sColName = MonthGrid.Columns[e.ColumnIndex].Name;
      DataGridViewRow row = MonthGrid.Rows[e.RowIndex];
      CFMonthStats rs = (CFMonthStats)row.DataBoundItem;
      // The back color is set for the whole row on each formatted cell. The month that contains
      // today turns yellow and every other row is reset to white, so a highlight from an earlier
      // day does not remain.
      if ( rs.Month.ContainsDate( DateUtil.Today ) ) {
        row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
      }
      else {
        row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
      }
      // As in the margin box, a margin of 0 or less is shown in red and a positive margin in dark
      // green.
      if ( sColName == "colMonthMargin" ) {
        if ( rs.Margin <= 0 ) {
          e.CellStyle.ForeColor = System.Drawing.Color.Red;
        }
        else {
          e.CellStyle.ForeColor = System.Drawing.Color.DarkGreen;
        }
      }
    }

    /// <summary>
    /// This reads Settings.Filter, so it relies on Settings being non-null. The designer sets
    /// Checked before it subscribes this handler, so initialization does not run it.
    /// </summary>
    private void AdjusterCB_CheckedChanged( object sender, EventArgs e ) {
      // The change goes to the filter through m_CyridorEditor by property name instead of being
      // set on Settings.Filter directly.
      m_CyridorEditor.UpdateFilterItem( Settings.Filter, "IncludeAdjusters", AdjusterCB.Checked );
    }





    #region Statistics Area

    private void hideStats() {
      PanelStats.Visible = false;
    }

    private void showStats() {
      // Only showStats is called in the code shown, at the end of a Recalculate that completes.
      PanelStats.Visible = true;
    }

    #endregion
  }
}

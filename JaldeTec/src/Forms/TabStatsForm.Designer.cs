namespace JaldeTec.Forms {
  partial class TabStatsForm {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabStatsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.SplitCharts = new System.Windows.Forms.SplitContainer();
            this.IncomeChart = new NPlot.Windows.PlotSurface2D();
            this.ExpenseChart = new NPlot.Windows.PlotSurface2D();
            this.SplitTables = new System.Windows.Forms.SplitContainer();
            this.IncomeGrid = new System.Windows.Forms.DataGridView();
            this.ColIncEvents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIncCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIncSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIncPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIncAvgMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIncAvgWeek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IncomeStatsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ExpenseGrid = new System.Windows.Forms.DataGridView();
            this.ColExpEvents = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExpCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExpSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExpPercent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExpAvgMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExpAvgWeek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpenseStatsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SplitMonthCharts = new System.Windows.Forms.SplitContainer();
            this.MonthStatChart = new NPlot.Windows.PlotSurface2D();
            this.BalanceStatChart = new NPlot.Windows.PlotSurface2D();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PanelStats = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.TabReportView = new System.Windows.Forms.TabControl();
            this.ChartPage = new System.Windows.Forms.TabPage();
            this.TablePage = new System.Windows.Forms.TabPage();
            this.MonthChartPage = new System.Windows.Forms.TabPage();
            this.MonthTablePage = new System.Windows.Forms.TabPage();
            this.MonthGrid = new System.Windows.Forms.DataGridView();
            this.colMonth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMonthIncSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMonthExpSum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMonthMargin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMonthEndBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MonthStatsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.IncomeSumBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ExpenseSumBox = new System.Windows.Forms.TextBox();
            this.StartBalanceBox = new System.Windows.Forms.TextBox();
            this.MarginBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.EndBalanceBox = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TreesPanel = new System.Windows.Forms.Panel();
            this.AdjusterCB = new System.Windows.Forms.CheckBox();
            this.recalcButton = new System.Windows.Forms.Button();
            this.OnlyFutureCBox = new System.Windows.Forms.CheckBox();
            this.OnlyPastCBox = new System.Windows.Forms.CheckBox();
            this.ToTodayCBox = new System.Windows.Forms.CheckBox();
            this.FromTodayCBox = new System.Windows.Forms.CheckBox();
            this.Dec31stCBox = new System.Windows.Forms.CheckBox();
            this.Jan1stCBox = new System.Windows.Forms.CheckBox();
            this.StatToDTPicker = new System.Windows.Forms.DateTimePicker();
            this.StatFromDTPicker = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SplitCharts.Panel1.SuspendLayout();
            this.SplitCharts.Panel2.SuspendLayout();
            this.SplitCharts.SuspendLayout();
            this.SplitTables.Panel1.SuspendLayout();
            this.SplitTables.Panel2.SuspendLayout();
            this.SplitTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncomeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncomeStatsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseStatsBindingSource)).BeginInit();
            this.SplitMonthCharts.Panel1.SuspendLayout();
            this.SplitMonthCharts.Panel2.SuspendLayout();
            this.SplitMonthCharts.SuspendLayout();
            this.panel1.SuspendLayout();
            this.PanelStats.SuspendLayout();
            this.panel4.SuspendLayout();
            this.TabReportView.SuspendLayout();
            this.ChartPage.SuspendLayout();
            this.TablePage.SuspendLayout();
            this.MonthChartPage.SuspendLayout();
            this.MonthTablePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MonthGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthStatsBindingSource)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitCharts
            // 
            resources.ApplyResources(this.SplitCharts, "SplitCharts");
            this.SplitCharts.Name = "SplitCharts";
            // 
            // SplitCharts.Panel1
            // 
            this.SplitCharts.Panel1.Controls.Add(this.IncomeChart);
            // 
            // SplitCharts.Panel2
            // 
            this.SplitCharts.Panel2.Controls.Add(this.ExpenseChart);
            // 
            // IncomeChart
            // 
            this.IncomeChart.AutoScaleAutoGeneratedAxes = false;
            this.IncomeChart.AutoScaleTitle = false;
            this.IncomeChart.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.IncomeChart.DateTimeToolTip = false;
            resources.ApplyResources(this.IncomeChart, "IncomeChart");
            this.IncomeChart.Legend = null;
            this.IncomeChart.LegendZOrder = -1;
            this.IncomeChart.Name = "IncomeChart";
            this.IncomeChart.RightMenu = null;
            this.IncomeChart.ShowCoordinates = false;
            this.IncomeChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.IncomeChart.Title = "Income Statistics";
            this.IncomeChart.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.IncomeChart.XAxis1 = null;
            this.IncomeChart.XAxis2 = null;
            this.IncomeChart.YAxis1 = null;
            this.IncomeChart.YAxis2 = null;
            // 
            // ExpenseChart
            // 
            this.ExpenseChart.AutoScaleAutoGeneratedAxes = false;
            this.ExpenseChart.AutoScaleTitle = false;
            this.ExpenseChart.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ExpenseChart.DateTimeToolTip = false;
            resources.ApplyResources(this.ExpenseChart, "ExpenseChart");
            this.ExpenseChart.Legend = null;
            this.ExpenseChart.LegendZOrder = -1;
            this.ExpenseChart.Name = "ExpenseChart";
            this.ExpenseChart.RightMenu = null;
            this.ExpenseChart.ShowCoordinates = false;
            this.ExpenseChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.ExpenseChart.Title = "Expense Statistics";
            this.ExpenseChart.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ExpenseChart.XAxis1 = null;
            this.ExpenseChart.XAxis2 = null;
            this.ExpenseChart.YAxis1 = null;
            this.ExpenseChart.YAxis2 = null;
            // 
            // SplitTables
            // 
            resources.ApplyResources(this.SplitTables, "SplitTables");
            this.SplitTables.Name = "SplitTables";
            // 
            // SplitTables.Panel1
            // 
            this.SplitTables.Panel1.Controls.Add(this.IncomeGrid);
            // 
            // SplitTables.Panel2
            // 
            this.SplitTables.Panel2.Controls.Add(this.ExpenseGrid);
            // 
            // IncomeGrid
            // 
            this.IncomeGrid.AllowUserToAddRows = false;
            this.IncomeGrid.AllowUserToDeleteRows = false;
            this.IncomeGrid.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGreen;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.IncomeGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.IncomeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IncomeGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColIncEvents,
            this.ColIncCount,
            this.ColIncSum,
            this.ColIncPercent,
            this.ColIncAvgMonth,
            this.ColIncAvgWeek});
            this.IncomeGrid.DataSource = this.IncomeStatsBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.IncomeGrid.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.IncomeGrid, "IncomeGrid");
            this.IncomeGrid.Name = "IncomeGrid";
            this.IncomeGrid.ReadOnly = true;
            this.IncomeGrid.RowHeadersVisible = false;
            // 
            // ColIncEvents
            // 
            this.ColIncEvents.DataPropertyName = "EventName";
            resources.ApplyResources(this.ColIncEvents, "ColIncEvents");
            this.ColIncEvents.Name = "ColIncEvents";
            this.ColIncEvents.ReadOnly = true;
            // 
            // ColIncCount
            // 
            this.ColIncCount.DataPropertyName = "Count";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColIncCount.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.ColIncCount, "ColIncCount");
            this.ColIncCount.Name = "ColIncCount";
            this.ColIncCount.ReadOnly = true;
            // 
            // ColIncSum
            // 
            this.ColIncSum.DataPropertyName = "Sum";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.ColIncSum.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColIncSum, "ColIncSum");
            this.ColIncSum.Name = "ColIncSum";
            this.ColIncSum.ReadOnly = true;
            // 
            // ColIncPercent
            // 
            this.ColIncPercent.DataPropertyName = "PercentStr";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColIncPercent.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ColIncPercent, "ColIncPercent");
            this.ColIncPercent.Name = "ColIncPercent";
            this.ColIncPercent.ReadOnly = true;
            // 
            // ColIncAvgMonth
            // 
            this.ColIncAvgMonth.DataPropertyName = "AvgPerMonth";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            this.ColIncAvgMonth.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.ColIncAvgMonth, "ColIncAvgMonth");
            this.ColIncAvgMonth.Name = "ColIncAvgMonth";
            this.ColIncAvgMonth.ReadOnly = true;
            // 
            // ColIncAvgWeek
            // 
            this.ColIncAvgWeek.DataPropertyName = "AvgPerWeek";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = null;
            this.ColIncAvgWeek.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.ColIncAvgWeek, "ColIncAvgWeek");
            this.ColIncAvgWeek.Name = "ColIncAvgWeek";
            this.ColIncAvgWeek.ReadOnly = true;
            // 
            // ExpenseGrid
            // 
            this.ExpenseGrid.AllowUserToAddRows = false;
            this.ExpenseGrid.AllowUserToDeleteRows = false;
            this.ExpenseGrid.AutoGenerateColumns = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.LightSalmon;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExpenseGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.ExpenseGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ExpenseGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColExpEvents,
            this.ColExpCount,
            this.ColExpSum,
            this.ColExpPercent,
            this.ColExpAvgMonth,
            this.ColExpAvgWeek});
            this.ExpenseGrid.DataSource = this.ExpenseStatsBindingSource;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ExpenseGrid.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.ExpenseGrid, "ExpenseGrid");
            this.ExpenseGrid.Name = "ExpenseGrid";
            this.ExpenseGrid.ReadOnly = true;
            this.ExpenseGrid.RowHeadersVisible = false;
            // 
            // ColExpEvents
            // 
            this.ColExpEvents.DataPropertyName = "EventName";
            resources.ApplyResources(this.ColExpEvents, "ColExpEvents");
            this.ColExpEvents.Name = "ColExpEvents";
            this.ColExpEvents.ReadOnly = true;
            // 
            // ColExpCount
            // 
            this.ColExpCount.DataPropertyName = "Count";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColExpCount.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.ColExpCount, "ColExpCount");
            this.ColExpCount.Name = "ColExpCount";
            this.ColExpCount.ReadOnly = true;
            // 
            // ColExpSum
            // 
            this.ColExpSum.DataPropertyName = "Sum";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            this.ColExpSum.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.ColExpSum, "ColExpSum");
            this.ColExpSum.Name = "ColExpSum";
            this.ColExpSum.ReadOnly = true;
            // 
            // ColExpPercent
            // 
            this.ColExpPercent.DataPropertyName = "PercentStr";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColExpPercent.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.ColExpPercent, "ColExpPercent");
            this.ColExpPercent.Name = "ColExpPercent";
            this.ColExpPercent.ReadOnly = true;
            // 
            // ColExpAvgMonth
            // 
            this.ColExpAvgMonth.DataPropertyName = "AvgPerMonth";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N0";
            dataGridViewCellStyle13.NullValue = null;
            this.ColExpAvgMonth.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.ColExpAvgMonth, "ColExpAvgMonth");
            this.ColExpAvgMonth.Name = "ColExpAvgMonth";
            this.ColExpAvgMonth.ReadOnly = true;
            // 
            // ColExpAvgWeek
            // 
            this.ColExpAvgWeek.DataPropertyName = "AvgPerWeek";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N0";
            dataGridViewCellStyle14.NullValue = null;
            this.ColExpAvgWeek.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.ColExpAvgWeek, "ColExpAvgWeek");
            this.ColExpAvgWeek.Name = "ColExpAvgWeek";
            this.ColExpAvgWeek.ReadOnly = true;
            // 
            // SplitMonthCharts
            // 
            resources.ApplyResources(this.SplitMonthCharts, "SplitMonthCharts");
            this.SplitMonthCharts.Name = "SplitMonthCharts";
            // 
            // SplitMonthCharts.Panel1
            // 
            this.SplitMonthCharts.Panel1.Controls.Add(this.MonthStatChart);
            // 
            // SplitMonthCharts.Panel2
            // 
            this.SplitMonthCharts.Panel2.Controls.Add(this.BalanceStatChart);
            // 
            // MonthStatChart
            // 
            this.MonthStatChart.AutoScaleAutoGeneratedAxes = false;
            this.MonthStatChart.AutoScaleTitle = false;
            this.MonthStatChart.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.MonthStatChart.DateTimeToolTip = false;
            resources.ApplyResources(this.MonthStatChart, "MonthStatChart");
            this.MonthStatChart.Legend = null;
            this.MonthStatChart.LegendZOrder = -1;
            this.MonthStatChart.Name = "MonthStatChart";
            this.MonthStatChart.RightMenu = null;
            this.MonthStatChart.ShowCoordinates = false;
            this.MonthStatChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.MonthStatChart.Title = "";
            this.MonthStatChart.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MonthStatChart.XAxis1 = null;
            this.MonthStatChart.XAxis2 = null;
            this.MonthStatChart.YAxis1 = null;
            this.MonthStatChart.YAxis2 = null;
            // 
            // BalanceStatChart
            // 
            this.BalanceStatChart.AutoScaleAutoGeneratedAxes = false;
            this.BalanceStatChart.AutoScaleTitle = false;
            this.BalanceStatChart.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BalanceStatChart.DateTimeToolTip = false;
            resources.ApplyResources(this.BalanceStatChart, "BalanceStatChart");
            this.BalanceStatChart.Legend = null;
            this.BalanceStatChart.LegendZOrder = -1;
            this.BalanceStatChart.Name = "BalanceStatChart";
            this.BalanceStatChart.RightMenu = null;
            this.BalanceStatChart.ShowCoordinates = false;
            this.BalanceStatChart.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.BalanceStatChart.Title = "";
            this.BalanceStatChart.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.BalanceStatChart.XAxis1 = null;
            this.BalanceStatChart.XAxis2 = null;
            this.BalanceStatChart.YAxis1 = null;
            this.BalanceStatChart.YAxis2 = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PanelStats);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // PanelStats
            // 
            resources.ApplyResources(this.PanelStats, "PanelStats");
            this.PanelStats.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PanelStats.Controls.Add(this.panel4);
            this.PanelStats.Controls.Add(this.label1);
            this.PanelStats.Controls.Add(this.panel5);
            this.PanelStats.Name = "PanelStats";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.TabReportView);
            this.panel4.Name = "panel4";
            // 
            // TabReportView
            // 
            this.TabReportView.Controls.Add(this.ChartPage);
            this.TabReportView.Controls.Add(this.TablePage);
            this.TabReportView.Controls.Add(this.MonthChartPage);
            this.TabReportView.Controls.Add(this.MonthTablePage);
            resources.ApplyResources(this.TabReportView, "TabReportView");
            this.TabReportView.Name = "TabReportView";
            this.TabReportView.SelectedIndex = 0;
            // 
            // ChartPage
            // 
            this.ChartPage.Controls.Add(this.SplitCharts);
            resources.ApplyResources(this.ChartPage, "ChartPage");
            this.ChartPage.Name = "ChartPage";
            this.ChartPage.UseVisualStyleBackColor = true;
            // 
            // TablePage
            // 
            this.TablePage.Controls.Add(this.SplitTables);
            resources.ApplyResources(this.TablePage, "TablePage");
            this.TablePage.Name = "TablePage";
            this.TablePage.UseVisualStyleBackColor = true;
            // 
            // MonthChartPage
            // 
            this.MonthChartPage.Controls.Add(this.SplitMonthCharts);
            resources.ApplyResources(this.MonthChartPage, "MonthChartPage");
            this.MonthChartPage.Name = "MonthChartPage";
            this.MonthChartPage.UseVisualStyleBackColor = true;
            // 
            // MonthTablePage
            // 
            this.MonthTablePage.Controls.Add(this.MonthGrid);
            resources.ApplyResources(this.MonthTablePage, "MonthTablePage");
            this.MonthTablePage.Name = "MonthTablePage";
            this.MonthTablePage.UseVisualStyleBackColor = true;
            // 
            // MonthGrid
            // 
            this.MonthGrid.AllowUserToAddRows = false;
            this.MonthGrid.AllowUserToDeleteRows = false;
            this.MonthGrid.AutoGenerateColumns = false;
            this.MonthGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MonthGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMonth,
            this.colMonthIncSum,
            this.colMonthExpSum,
            this.colMonthMargin,
            this.colMonthEndBalance});
            this.MonthGrid.DataSource = this.MonthStatsBindingSource;
            resources.ApplyResources(this.MonthGrid, "MonthGrid");
            this.MonthGrid.Name = "MonthGrid";
            this.MonthGrid.ReadOnly = true;
            this.MonthGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.MonthGrid_CellFormatting);
            // 
            // colMonth
            // 
            this.colMonth.DataPropertyName = "MonthStrLong";
            resources.ApplyResources(this.colMonth, "colMonth");
            this.colMonth.Name = "colMonth";
            this.colMonth.ReadOnly = true;
            // 
            // colMonthIncSum
            // 
            this.colMonthIncSum.DataPropertyName = "IncomeSum";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle15.Format = "N0";
            dataGridViewCellStyle15.NullValue = null;
            this.colMonthIncSum.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colMonthIncSum, "colMonthIncSum");
            this.colMonthIncSum.Name = "colMonthIncSum";
            this.colMonthIncSum.ReadOnly = true;
            // 
            // colMonthExpSum
            // 
            this.colMonthExpSum.DataPropertyName = "ExpenseSum";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle16.Format = "N0";
            dataGridViewCellStyle16.NullValue = null;
            this.colMonthExpSum.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colMonthExpSum, "colMonthExpSum");
            this.colMonthExpSum.Name = "colMonthExpSum";
            this.colMonthExpSum.ReadOnly = true;
            // 
            // colMonthMargin
            // 
            this.colMonthMargin.DataPropertyName = "Margin";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N0";
            dataGridViewCellStyle17.NullValue = null;
            this.colMonthMargin.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.colMonthMargin, "colMonthMargin");
            this.colMonthMargin.Name = "colMonthMargin";
            this.colMonthMargin.ReadOnly = true;
            // 
            // colMonthEndBalance
            // 
            this.colMonthEndBalance.DataPropertyName = "EndBalance";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "N0";
            dataGridViewCellStyle18.NullValue = null;
            this.colMonthEndBalance.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.colMonthEndBalance, "colMonthEndBalance");
            this.colMonthEndBalance.Name = "colMonthEndBalance";
            this.colMonthEndBalance.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label6);
            this.panel5.Controls.Add(this.IncomeSumBox);
            this.panel5.Controls.Add(this.label7);
            this.panel5.Controls.Add(this.ExpenseSumBox);
            this.panel5.Controls.Add(this.StartBalanceBox);
            this.panel5.Controls.Add(this.MarginBox);
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.EndBalanceBox);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // IncomeSumBox
            // 
            this.IncomeSumBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.IncomeSumBox.ForeColor = System.Drawing.Color.DarkGreen;
            resources.ApplyResources(this.IncomeSumBox, "IncomeSumBox");
            this.IncomeSumBox.Name = "IncomeSumBox";
            this.IncomeSumBox.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ExpenseSumBox
            // 
            this.ExpenseSumBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ExpenseSumBox.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.ExpenseSumBox, "ExpenseSumBox");
            this.ExpenseSumBox.Name = "ExpenseSumBox";
            this.ExpenseSumBox.ReadOnly = true;
            // 
            // StartBalanceBox
            // 
            this.StartBalanceBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.StartBalanceBox, "StartBalanceBox");
            this.StartBalanceBox.Name = "StartBalanceBox";
            this.StartBalanceBox.ReadOnly = true;
            // 
            // MarginBox
            // 
            this.MarginBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.MarginBox, "MarginBox");
            this.MarginBox.Name = "MarginBox";
            this.MarginBox.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // EndBalanceBox
            // 
            this.EndBalanceBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.EndBalanceBox, "EndBalanceBox");
            this.EndBalanceBox.Name = "EndBalanceBox";
            this.EndBalanceBox.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.TreesPanel);
            this.panel2.Controls.Add(this.AdjusterCB);
            this.panel2.Controls.Add(this.recalcButton);
            this.panel2.Controls.Add(this.OnlyFutureCBox);
            this.panel2.Controls.Add(this.OnlyPastCBox);
            this.panel2.Controls.Add(this.ToTodayCBox);
            this.panel2.Controls.Add(this.FromTodayCBox);
            this.panel2.Controls.Add(this.Dec31stCBox);
            this.panel2.Controls.Add(this.Jan1stCBox);
            this.panel2.Controls.Add(this.StatToDTPicker);
            this.panel2.Controls.Add(this.StatFromDTPicker);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // TreesPanel
            // 
            resources.ApplyResources(this.TreesPanel, "TreesPanel");
            this.TreesPanel.Name = "TreesPanel";
            // 
            // AdjusterCB
            // 
            resources.ApplyResources(this.AdjusterCB, "AdjusterCB");
            this.AdjusterCB.Checked = true;
            this.AdjusterCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AdjusterCB.Name = "AdjusterCB";
            this.AdjusterCB.UseVisualStyleBackColor = true;
            this.AdjusterCB.CheckedChanged += new System.EventHandler(this.AdjusterCB_CheckedChanged);
            // 
            // recalcButton
            // 
            resources.ApplyResources(this.recalcButton, "recalcButton");
            this.recalcButton.Name = "recalcButton";
            this.recalcButton.UseVisualStyleBackColor = true;
            this.recalcButton.Click += new System.EventHandler(this.recalcButton_Click);
            // 
            // OnlyFutureCBox
            // 
            resources.ApplyResources(this.OnlyFutureCBox, "OnlyFutureCBox");
            this.OnlyFutureCBox.Name = "OnlyFutureCBox";
            this.OnlyFutureCBox.UseVisualStyleBackColor = true;
            this.OnlyFutureCBox.CheckedChanged += new System.EventHandler(this.OnlyFutureCBox_CheckedChanged);
            // 
            // OnlyPastCBox
            // 
            resources.ApplyResources(this.OnlyPastCBox, "OnlyPastCBox");
            this.OnlyPastCBox.Name = "OnlyPastCBox";
            this.OnlyPastCBox.UseVisualStyleBackColor = true;
            this.OnlyPastCBox.CheckedChanged += new System.EventHandler(this.OnlyPastCBox_CheckedChanged);
            // 
            // ToTodayCBox
            // 
            resources.ApplyResources(this.ToTodayCBox, "ToTodayCBox");
            this.ToTodayCBox.Name = "ToTodayCBox";
            this.ToTodayCBox.UseVisualStyleBackColor = true;
            this.ToTodayCBox.CheckedChanged += new System.EventHandler(this.ToTodayCBox_CheckedChanged);
            // 
            // FromTodayCBox
            // 
            resources.ApplyResources(this.FromTodayCBox, "FromTodayCBox");
            this.FromTodayCBox.Name = "FromTodayCBox";
            this.FromTodayCBox.UseVisualStyleBackColor = true;
            this.FromTodayCBox.CheckedChanged += new System.EventHandler(this.FromTodayCBox_CheckedChanged);
            // 
            // Dec31stCBox
            // 
            resources.ApplyResources(this.Dec31stCBox, "Dec31stCBox");
            this.Dec31stCBox.Name = "Dec31stCBox";
            this.Dec31stCBox.UseVisualStyleBackColor = true;
            this.Dec31stCBox.CheckedChanged += new System.EventHandler(this.Dec31stCBox_CheckedChanged);
            // 
            // Jan1stCBox
            // 
            resources.ApplyResources(this.Jan1stCBox, "Jan1stCBox");
            this.Jan1stCBox.Name = "Jan1stCBox";
            this.Jan1stCBox.UseVisualStyleBackColor = true;
            this.Jan1stCBox.CheckedChanged += new System.EventHandler(this.Jan1stCBox_CheckedChanged);
            // 
            // StatToDTPicker
            // 
            resources.ApplyResources(this.StatToDTPicker, "StatToDTPicker");
            this.StatToDTPicker.Name = "StatToDTPicker";
            this.StatToDTPicker.ValueChanged += new System.EventHandler(this.StatToDTPicker_ValueChanged);
            // 
            // StatFromDTPicker
            // 
            resources.ApplyResources(this.StatFromDTPicker, "StatFromDTPicker");
            this.StatFromDTPicker.Name = "StatFromDTPicker";
            this.StatFromDTPicker.ValueChanged += new System.EventHandler(this.StatFromDTPicker_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TabStatsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TabStatsForm";
            this.ShowInTaskbar = false;
            this.SplitCharts.Panel1.ResumeLayout(false);
            this.SplitCharts.Panel2.ResumeLayout(false);
            this.SplitCharts.ResumeLayout(false);
            this.SplitTables.Panel1.ResumeLayout(false);
            this.SplitTables.Panel2.ResumeLayout(false);
            this.SplitTables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IncomeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncomeStatsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseStatsBindingSource)).EndInit();
            this.SplitMonthCharts.Panel1.ResumeLayout(false);
            this.SplitMonthCharts.Panel2.ResumeLayout(false);
            this.SplitMonthCharts.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.PanelStats.ResumeLayout(false);
            this.PanelStats.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.TabReportView.ResumeLayout(false);
            this.ChartPage.ResumeLayout(false);
            this.TablePage.ResumeLayout(false);
            this.MonthChartPage.ResumeLayout(false);
            this.MonthTablePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MonthGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthStatsBindingSource)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button recalcButton;
    private System.Windows.Forms.CheckBox OnlyFutureCBox;
    private System.Windows.Forms.CheckBox OnlyPastCBox;
    private System.Windows.Forms.CheckBox ToTodayCBox;
    private System.Windows.Forms.CheckBox FromTodayCBox;
    private System.Windows.Forms.CheckBox Dec31stCBox;
    private System.Windows.Forms.CheckBox Jan1stCBox;
    private System.Windows.Forms.DateTimePicker StatToDTPicker;
    private System.Windows.Forms.DateTimePicker StatFromDTPicker;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private NPlot.Windows.PlotSurface2D ExpenseChart;
    private System.Windows.Forms.Panel PanelStats;
    private System.Windows.Forms.SplitContainer SplitCharts;
    private NPlot.Windows.PlotSurface2D IncomeChart;
    private System.Windows.Forms.TabControl TabReportView;
    private System.Windows.Forms.TabPage ChartPage;
    private System.Windows.Forms.TabPage TablePage;
    private System.Windows.Forms.SplitContainer SplitTables;
    private System.Windows.Forms.BindingSource ExpenseStatsBindingSource;
    private System.Windows.Forms.BindingSource IncomeStatsBindingSource;
    private System.Windows.Forms.TabPage MonthChartPage;
    private System.Windows.Forms.SplitContainer SplitMonthCharts;
    private NPlot.Windows.PlotSurface2D MonthStatChart;
    private NPlot.Windows.PlotSurface2D BalanceStatChart;
    private System.Windows.Forms.TabPage MonthTablePage;
    private System.Windows.Forms.BindingSource MonthStatsBindingSource;
    private System.Windows.Forms.TextBox MarginBox;
    private System.Windows.Forms.TextBox EndBalanceBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox StartBalanceBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColIncEvents;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColIncCount;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColIncSum;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColIncPercent;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColIncAvgMonth;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColIncAvgWeek;
    private System.Windows.Forms.DataGridViewTextBoxColumn colMonth;
    private System.Windows.Forms.DataGridViewTextBoxColumn colMonthIncSum;
    private System.Windows.Forms.DataGridViewTextBoxColumn colMonthExpSum;
    private System.Windows.Forms.DataGridViewTextBoxColumn colMonthMargin;
    private System.Windows.Forms.DataGridViewTextBoxColumn colMonthEndBalance;
    public System.Windows.Forms.DataGridView ExpenseGrid;
    public System.Windows.Forms.DataGridView IncomeGrid;
    private System.Windows.Forms.CheckBox AdjusterCB;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox IncomeSumBox;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox ExpenseSumBox;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColExpEvents;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColExpCount;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColExpSum;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColExpPercent;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColExpAvgMonth;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColExpAvgWeek;
    private System.Windows.Forms.Panel TreesPanel;
    public System.Windows.Forms.DataGridView MonthGrid;
  }
}

namespace JaldeTec.Forms
{
    partial class TabSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabSettingsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.EventTypesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.AddTypeButton1 = new System.Windows.Forms.Button();
            this.IncomeTypesGrid = new System.Windows.Forms.DataGridView();
            this.IncomeEventTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IncomeTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.AddTypeButton2 = new System.Windows.Forms.Button();
            this.ExpenseTypesGrid = new System.Windows.Forms.DataGridView();
            this.ExpenseEventTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExpenseTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.ListsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.AddTagButton = new System.Windows.Forms.Button();
            this.TagsGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TagsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.InterimPanel = new System.Windows.Forms.Panel();
            this.FileSettingsPanel = new System.Windows.Forms.Panel();
            this.GroupFileProtection = new System.Windows.Forms.GroupBox();
            this.GroupTypesNTags = new System.Windows.Forms.GroupBox();
            this.AutoSortTypesCheckBox = new System.Windows.Forms.CheckBox();
            this.PasswordFakeBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.LockCheckBox = new System.Windows.Forms.CheckBox();
            this.GroupGeneralSettings = new System.Windows.Forms.GroupBox();
            this.LocalDatesCheckBox = new System.Windows.Forms.CheckBox();
            this.DecimalPlacesComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.AutoBackupCheckBox = new System.Windows.Forms.CheckBox();
            this.CheckUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            this.LanguageComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.AutoOpenLastCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.EventTypesSplitContainer)).BeginInit();
            this.EventTypesSplitContainer.Panel1.SuspendLayout();
            this.EventTypesSplitContainer.Panel2.SuspendLayout();
            this.EventTypesSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IncomeTypesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncomeTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseTypesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListsSplitContainer)).BeginInit();
            this.ListsSplitContainer.Panel1.SuspendLayout();
            this.ListsSplitContainer.Panel2.SuspendLayout();
            this.ListsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TagsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TagsBindingSource)).BeginInit();
            this.panel1.SuspendLayout();
            this.InterimPanel.SuspendLayout();
            this.FileSettingsPanel.SuspendLayout();
            this.GroupFileProtection.SuspendLayout();
            this.GroupTypesNTags.SuspendLayout();
            this.GroupGeneralSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // EventTypesSplitContainer
            // 
            resources.ApplyResources(this.EventTypesSplitContainer, "EventTypesSplitContainer");
            this.EventTypesSplitContainer.Name = "EventTypesSplitContainer";
            this.EventTypesSplitContainer.Panel1.Controls.Add(this.AddTypeButton1);
            this.EventTypesSplitContainer.Panel1.Controls.Add(this.IncomeTypesGrid);
            this.EventTypesSplitContainer.Panel1.Controls.Add(this.label1);
            this.EventTypesSplitContainer.Panel2.Controls.Add(this.AddTypeButton2);
            this.EventTypesSplitContainer.Panel2.Controls.Add(this.ExpenseTypesGrid);
            this.EventTypesSplitContainer.Panel2.Controls.Add(this.label2);
            // 
            // AddTypeButton1
            // 
            resources.ApplyResources(this.AddTypeButton1, "AddTypeButton1");
            this.AddTypeButton1.Name = "AddTypeButton1";
            this.AddTypeButton1.UseVisualStyleBackColor = true;
            this.AddTypeButton1.Click += new System.EventHandler(this.AddTypeButton1_Click);
            // 
            // IncomeTypesGrid
            // 
            this.IncomeTypesGrid.AllowDrop = true;
            this.IncomeTypesGrid.AllowUserToAddRows = false;
            this.IncomeTypesGrid.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGreen;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.IncomeTypesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.IncomeTypesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IncomeTypesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IncomeEventTypeName});
            this.IncomeTypesGrid.DataSource = this.IncomeTypesBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.IncomeTypesGrid.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.IncomeTypesGrid, "IncomeTypesGrid");
            this.IncomeTypesGrid.MultiSelect = false;
            this.IncomeTypesGrid.Name = "IncomeTypesGrid";
            this.IncomeTypesGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGreen;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.IncomeTypesGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.IncomeTypesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.IncomeTypesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.IncomeTypesGrid_CellDoubleClick);
            this.IncomeTypesGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.IncomeTypesGrid_UserDeletingRow);
            // 
            // IncomeEventTypeName
            // 
            this.IncomeEventTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IncomeEventTypeName.DataPropertyName = "Name";
            resources.ApplyResources(this.IncomeEventTypeName, "IncomeEventTypeName");
            this.IncomeEventTypeName.Name = "IncomeEventTypeName";
            this.IncomeEventTypeName.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AddTypeButton2
            // 
            resources.ApplyResources(this.AddTypeButton2, "AddTypeButton2");
            this.AddTypeButton2.Name = "AddTypeButton2";
            this.AddTypeButton2.UseVisualStyleBackColor = true;
            this.AddTypeButton2.Click += new System.EventHandler(this.AddTypeButton2_Click);
            // 
            // ExpenseTypesGrid
            // 
            this.ExpenseTypesGrid.AllowDrop = true;
            this.ExpenseTypesGrid.AllowUserToAddRows = false;
            this.ExpenseTypesGrid.AutoGenerateColumns = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSalmon;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExpenseTypesGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.ExpenseTypesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ExpenseTypesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ExpenseEventTypeName});
            this.ExpenseTypesGrid.DataSource = this.ExpenseTypesBindingSource;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ExpenseTypesGrid.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.ExpenseTypesGrid, "ExpenseTypesGrid");
            this.ExpenseTypesGrid.MultiSelect = false;
            this.ExpenseTypesGrid.Name = "ExpenseTypesGrid";
            this.ExpenseTypesGrid.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSalmon;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ExpenseTypesGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.ExpenseTypesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ExpenseTypesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ExpenseTypesGrid_CellDoubleClick);
            this.ExpenseTypesGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.ExpenseTypesGrid_UserDeletingRow);
            // 
            // ExpenseEventTypeName
            // 
            this.ExpenseEventTypeName.DataPropertyName = "Name";
            resources.ApplyResources(this.ExpenseEventTypeName, "ExpenseEventTypeName");
            this.ExpenseEventTypeName.Name = "ExpenseEventTypeName";
            this.ExpenseEventTypeName.ReadOnly = true;
            // 
            // ExpenseTypesBindingSource
            // 
            this.ExpenseTypesBindingSource.Filter = "";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ListsSplitContainer
            // 
            resources.ApplyResources(this.ListsSplitContainer, "ListsSplitContainer");
            this.ListsSplitContainer.Name = "ListsSplitContainer";
            this.ListsSplitContainer.Panel1.Controls.Add(this.EventTypesSplitContainer);
            this.ListsSplitContainer.Panel2.Controls.Add(this.AddTagButton);
            this.ListsSplitContainer.Panel2.Controls.Add(this.TagsGrid);
            this.ListsSplitContainer.Panel2.Controls.Add(this.label6);
            // 
            // AddTagButton
            // 
            resources.ApplyResources(this.AddTagButton, "AddTagButton");
            this.AddTagButton.Name = "AddTagButton";
            this.AddTagButton.UseVisualStyleBackColor = true;
            this.AddTagButton.Click += new System.EventHandler(this.AddTagButton_Click);
            // 
            // TagsGrid
            // 
            this.TagsGrid.AllowDrop = true;
            this.TagsGrid.AllowUserToAddRows = false;
            this.TagsGrid.AutoGenerateColumns = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.LightSalmon;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TagsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.TagsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TagsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.TagsGrid.DataSource = this.TagsBindingSource;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.TagsGrid.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.TagsGrid, "TagsGrid");
            this.TagsGrid.MultiSelect = false;
            this.TagsGrid.Name = "TagsGrid";
            this.TagsGrid.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.LightSalmon;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TagsGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.TagsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TagsGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.TagsGrid_UserDeletingRow);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "TagName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // TagsBindingSource
            // 
            this.TagsBindingSource.Filter = "";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.InterimPanel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // InterimPanel
            // 
            this.InterimPanel.Controls.Add(this.FileSettingsPanel);
            this.InterimPanel.Controls.Add(this.GroupGeneralSettings);
            resources.ApplyResources(this.InterimPanel, "InterimPanel");
            this.InterimPanel.Name = "InterimPanel";
            // 
            // FileSettingsPanel
            // 
            this.FileSettingsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.FileSettingsPanel.Controls.Add(this.ListsSplitContainer);
            this.FileSettingsPanel.Controls.Add(this.GroupFileProtection);
            resources.ApplyResources(this.FileSettingsPanel, "FileSettingsPanel");
            this.FileSettingsPanel.Name = "FileSettingsPanel";
            // 
            // GroupFileProtection
            // 
            this.GroupFileProtection.Controls.Add(this.GroupTypesNTags);
            this.GroupFileProtection.Controls.Add(this.PasswordFakeBox);
            this.GroupFileProtection.Controls.Add(this.label3);
            this.GroupFileProtection.Controls.Add(this.LockCheckBox);
            resources.ApplyResources(this.GroupFileProtection, "GroupFileProtection");
            this.GroupFileProtection.Name = "GroupFileProtection";
            this.GroupFileProtection.TabStop = false;
            // 
            // GroupTypesNTags
            // 
            resources.ApplyResources(this.GroupTypesNTags, "GroupTypesNTags");
            this.GroupTypesNTags.Controls.Add(this.AutoSortTypesCheckBox);
            this.GroupTypesNTags.Name = "GroupTypesNTags";
            this.GroupTypesNTags.TabStop = false;
            // 
            // AutoSortTypesCheckBox
            // 
            resources.ApplyResources(this.AutoSortTypesCheckBox, "AutoSortTypesCheckBox");
            this.AutoSortTypesCheckBox.Name = "AutoSortTypesCheckBox";
            this.AutoSortTypesCheckBox.UseVisualStyleBackColor = true;
            this.AutoSortTypesCheckBox.CheckedChanged += new System.EventHandler(this.AutoSortTypesCheckBox_CheckedChanged);
            // 
            // PasswordFakeBox
            // 
            resources.ApplyResources(this.PasswordFakeBox, "PasswordFakeBox");
            this.PasswordFakeBox.Name = "PasswordFakeBox";
            this.PasswordFakeBox.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // LockCheckBox
            // 
            resources.ApplyResources(this.LockCheckBox, "LockCheckBox");
            this.LockCheckBox.Name = "LockCheckBox";
            this.LockCheckBox.UseVisualStyleBackColor = true;
            this.LockCheckBox.CheckedChanged += new System.EventHandler(this.LockCheckBox_CheckedChanged);
            // 
            // GroupGeneralSettings
            // 
            this.GroupGeneralSettings.Controls.Add(this.LocalDatesCheckBox);
            this.GroupGeneralSettings.Controls.Add(this.DecimalPlacesComboBox);
            this.GroupGeneralSettings.Controls.Add(this.label5);
            this.GroupGeneralSettings.Controls.Add(this.AutoBackupCheckBox);
            this.GroupGeneralSettings.Controls.Add(this.CheckUpdatesCheckBox);
            this.GroupGeneralSettings.Controls.Add(this.LanguageComboBox);
            this.GroupGeneralSettings.Controls.Add(this.label4);
            this.GroupGeneralSettings.Controls.Add(this.AutoOpenLastCheckBox);
            resources.ApplyResources(this.GroupGeneralSettings, "GroupGeneralSettings");
            this.GroupGeneralSettings.Name = "GroupGeneralSettings";
            this.GroupGeneralSettings.TabStop = false;
            // 
            // LocalDatesCheckBox
            // 
            resources.ApplyResources(this.LocalDatesCheckBox, "LocalDatesCheckBox");
            this.LocalDatesCheckBox.Name = "LocalDatesCheckBox";
            this.LocalDatesCheckBox.UseVisualStyleBackColor = true;
            this.LocalDatesCheckBox.CheckedChanged += new System.EventHandler(this.LocalDatesCheckBox_CheckedChanged);
            // 
            // DecimalPlacesComboBox
            // 
            this.DecimalPlacesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DecimalPlacesComboBox.FormattingEnabled = true;
            this.DecimalPlacesComboBox.Items.AddRange(new object[] {
            resources.GetString("DecimalPlacesComboBox.Items"),
            resources.GetString("DecimalPlacesComboBox.Items1"),
            resources.GetString("DecimalPlacesComboBox.Items2"),
            resources.GetString("DecimalPlacesComboBox.Items3")});
            resources.ApplyResources(this.DecimalPlacesComboBox, "DecimalPlacesComboBox");
            this.DecimalPlacesComboBox.Name = "DecimalPlacesComboBox";
            this.DecimalPlacesComboBox.SelectedIndexChanged += new System.EventHandler(this.DecimalPlacesComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // AutoBackupCheckBox
            // 
            resources.ApplyResources(this.AutoBackupCheckBox, "AutoBackupCheckBox");
            this.AutoBackupCheckBox.Name = "AutoBackupCheckBox";
            this.AutoBackupCheckBox.UseVisualStyleBackColor = true;
            this.AutoBackupCheckBox.CheckedChanged += new System.EventHandler(this.AutoBackupCheckBox_CheckedChanged);
            // 
            // CheckUpdatesCheckBox
            // 
            resources.ApplyResources(this.CheckUpdatesCheckBox, "CheckUpdatesCheckBox");
            this.CheckUpdatesCheckBox.Name = "CheckUpdatesCheckBox";
            this.CheckUpdatesCheckBox.UseVisualStyleBackColor = true;
            this.CheckUpdatesCheckBox.CheckedChanged += new System.EventHandler(this.CheckUpdatesCheckBox_CheckedChanged);
            // 
            // LanguageComboBox
            // 
            this.LanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LanguageComboBox.FormattingEnabled = true;
            this.LanguageComboBox.Items.AddRange(new object[] {
            resources.GetString("LanguageComboBox.Items"),
            resources.GetString("LanguageComboBox.Items1"),
            resources.GetString("LanguageComboBox.Items2"),
            resources.GetString("LanguageComboBox.Items3"),
            resources.GetString("LanguageComboBox.Items4")});
            resources.ApplyResources(this.LanguageComboBox, "LanguageComboBox");
            this.LanguageComboBox.Name = "LanguageComboBox";
            this.LanguageComboBox.SelectedIndexChanged += new System.EventHandler(this.LanguageComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // AutoOpenLastCheckBox
            // 
            resources.ApplyResources(this.AutoOpenLastCheckBox, "AutoOpenLastCheckBox");
            this.AutoOpenLastCheckBox.Name = "AutoOpenLastCheckBox";
            this.AutoOpenLastCheckBox.UseVisualStyleBackColor = true;
            this.AutoOpenLastCheckBox.CheckedChanged += new System.EventHandler(this.AutoOpenLastCheckBox_CheckedChanged);
            // 
            // TabSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TabSettingsForm";
            this.ShowInTaskbar = false;
            this.EventTypesSplitContainer.Panel1.ResumeLayout(false);
            this.EventTypesSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EventTypesSplitContainer)).EndInit();
            this.EventTypesSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IncomeTypesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncomeTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseTypesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExpenseTypesBindingSource)).EndInit();
            this.ListsSplitContainer.Panel1.ResumeLayout(false);
            this.ListsSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListsSplitContainer)).EndInit();
            this.ListsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TagsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TagsBindingSource)).EndInit();
            this.panel1.ResumeLayout(false);
            this.InterimPanel.ResumeLayout(false);
            this.FileSettingsPanel.ResumeLayout(false);
            this.GroupFileProtection.ResumeLayout(false);
            this.GroupFileProtection.PerformLayout();
            this.GroupTypesNTags.ResumeLayout(false);
            this.GroupTypesNTags.PerformLayout();
            this.GroupGeneralSettings.ResumeLayout(false);
            this.GroupGeneralSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel FileSettingsPanel;
        private System.Windows.Forms.SplitContainer EventTypesSplitContainer;
        private System.Windows.Forms.Button AddTypeButton1;
        private System.Windows.Forms.DataGridView IncomeTypesGrid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button AddTypeButton2;
        private System.Windows.Forms.DataGridView ExpenseTypesGrid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox GroupFileProtection;
        private System.Windows.Forms.TextBox PasswordFakeBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox LockCheckBox;
        private System.Windows.Forms.BindingSource ExpenseTypesBindingSource;
        private System.Windows.Forms.BindingSource IncomeTypesBindingSource;
        private System.Windows.Forms.GroupBox GroupGeneralSettings;
        private System.Windows.Forms.Panel InterimPanel;
        private System.Windows.Forms.CheckBox AutoOpenLastCheckBox;
        private System.Windows.Forms.ComboBox LanguageComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn IncomeEventTypeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpenseEventTypeName;
        private System.Windows.Forms.CheckBox CheckUpdatesCheckBox;
        private System.Windows.Forms.CheckBox AutoBackupCheckBox;
        private System.Windows.Forms.ComboBox DecimalPlacesComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer ListsSplitContainer;
        private System.Windows.Forms.Button AddTagButton;
        private System.Windows.Forms.DataGridView TagsGrid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.BindingSource TagsBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.CheckBox LocalDatesCheckBox;
        private System.Windows.Forms.CheckBox AutoSortTypesCheckBox;
        private System.Windows.Forms.GroupBox GroupTypesNTags;
    }
}

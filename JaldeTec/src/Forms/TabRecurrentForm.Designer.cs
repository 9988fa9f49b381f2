namespace JaldeTec.Forms
{
    partial class TabRecurrentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle firstDateCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle untilDateCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle descriptionCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle amountCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle eventsCountCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RecurrentGrid = new System.Windows.Forms.DataGridView();
            this.RecAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UntilDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Period = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeriodDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecEventType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecTags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventsCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecurrentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RecurrentGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecurrentBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RecurrentGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 450);
            this.panel1.TabIndex = 0;
            this.panel1.VisibleChanged += new System.EventHandler(this.panel1_VisibleChanged);
            // 
            // RecurrentGrid
            // 
            this.RecurrentGrid.AllowUserToAddRows = false;
            this.RecurrentGrid.AllowUserToDeleteRows = false;
            this.RecurrentGrid.AllowUserToResizeRows = false;
            this.RecurrentGrid.AutoGenerateColumns = false;
            this.RecurrentGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RecurrentGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.RecurrentGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.RecurrentGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RecAccount,
            this.FirstDate,
            this.UntilDate,
            this.Period,
            this.PeriodDays,
            this.RecDirection,
            this.RecEventType,
            this.RecDescription,
            this.RecTags,
            this.RecAmount,
            this.EventsCount});
            this.RecurrentGrid.DataSource = this.RecurrentBindingSource;
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.RecurrentGrid.DefaultCellStyle = gridCellStyle;
            this.RecurrentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RecurrentGrid.Location = new System.Drawing.Point(0, 0);
            this.RecurrentGrid.MultiSelect = false;
            this.RecurrentGrid.Name = "RecurrentGrid";
            this.RecurrentGrid.ReadOnly = true;
            rowHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RecurrentGrid.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
            this.RecurrentGrid.RowHeadersWidth = 24;
            this.RecurrentGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.RecurrentGrid.Size = new System.Drawing.Size(900, 450);
            this.RecurrentGrid.TabIndex = 0;
            this.RecurrentGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.RecurrentGrid_CellDoubleClick);
            this.RecurrentGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.RecurrentGrid_CellFormatting);
            this.RecurrentGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.RecurrentGrid_UserDeletingRow);
            this.RecurrentGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecurrentGrid_KeyDown);
            // 
            // RecAccount
            // 
            this.RecAccount.HeaderText = "Account";
            this.RecAccount.Name = "RecAccount";
            this.RecAccount.ReadOnly = true;
            this.RecAccount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecAccount.Width = 100;
            // 
            // FirstDate
            // 
            this.FirstDate.DataPropertyName = "FirstDateStr";
            firstDateCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.FirstDate.DefaultCellStyle = firstDateCellStyle;
            this.FirstDate.HeaderText = "First Date";
            this.FirstDate.Name = "FirstDate";
            this.FirstDate.ReadOnly = true;
            this.FirstDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FirstDate.Width = 90;
            // 
            // UntilDate
            // 
            this.UntilDate.DataPropertyName = "UntilDateStr";
            untilDateCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.UntilDate.DefaultCellStyle = untilDateCellStyle;
            this.UntilDate.HeaderText = "Until Date";
            this.UntilDate.Name = "UntilDate";
            this.UntilDate.ReadOnly = true;
            this.UntilDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.UntilDate.Width = 90;
            // 
            // Period
            // 
            this.Period.DataPropertyName = "PeriodName";
            this.Period.HeaderText = "Period";
            this.Period.Name = "Period";
            this.Period.ReadOnly = true;
            this.Period.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Period.Width = 90;
            // 
            // PeriodDays
            // 
            this.PeriodDays.DataPropertyName = "PeriodDaysStr";
            this.PeriodDays.HeaderText = "Days";
            this.PeriodDays.Name = "PeriodDays";
            this.PeriodDays.ReadOnly = true;
            this.PeriodDays.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PeriodDays.Width = 80;
            // 
            // RecDirection
            // 
            this.RecDirection.DataPropertyName = "DirectionName";
            this.RecDirection.HeaderText = "Inc/Exp";
            this.RecDirection.Name = "RecDirection";
            this.RecDirection.ReadOnly = true;
            this.RecDirection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecDirection.Width = 70;
            // 
            // RecEventType
            // 
            this.RecEventType.DataPropertyName = "EventTypeName";
            this.RecEventType.HeaderText = "Type";
            this.RecEventType.Name = "RecEventType";
            this.RecEventType.ReadOnly = true;
            this.RecEventType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecEventType.Width = 120;
            // 
            // RecDescription
            // 
            this.RecDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RecDescription.DataPropertyName = "Description";
            descriptionCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.RecDescription.DefaultCellStyle = descriptionCellStyle;
            this.RecDescription.HeaderText = "Description";
            this.RecDescription.MinimumWidth = 80;
            this.RecDescription.Name = "RecDescription";
            this.RecDescription.ReadOnly = true;
            this.RecDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RecTags
            // 
            this.RecTags.DataPropertyName = "TagsStr";
            this.RecTags.HeaderText = "Tags";
            this.RecTags.Name = "RecTags";
            this.RecTags.ReadOnly = true;
            this.RecTags.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecTags.Width = 100;
            // 
            // RecAmount
            // 
            this.RecAmount.DataPropertyName = "AmountDisplayString";
            amountCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            amountCellStyle.NullValue = null;
            this.RecAmount.DefaultCellStyle = amountCellStyle;
            this.RecAmount.HeaderText = "Amount";
            this.RecAmount.Name = "RecAmount";
            this.RecAmount.ReadOnly = true;
            this.RecAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RecAmount.Width = 90;
            // 
            // EventsCount
            // 
            this.EventsCount.DataPropertyName = "EventsCount";
            eventsCountCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EventsCount.DefaultCellStyle = eventsCountCellStyle;
            this.EventsCount.HeaderText = "Events";
            this.EventsCount.Name = "EventsCount";
            this.EventsCount.ReadOnly = true;
            this.EventsCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EventsCount.Width = 60;
            // 
            // TabRecurrentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 450);
            this.Controls.Add(this.panel1);
            this.Name = "TabRecurrentForm";
            this.ShowInTaskbar = false;
            this.Text = "Recurrent";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RecurrentGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecurrentBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.DataGridView RecurrentGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn UntilDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Period;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeriodDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecEventType;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecTags;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventsCount;
        private System.Windows.Forms.BindingSource RecurrentBindingSource;
    }
}

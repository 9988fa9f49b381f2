using System;
namespace CashAndTheCity.Forms {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.EventsPage = new System.Windows.Forms.TabPage();
            this.RecurrentPage = new System.Windows.Forms.TabPage();
            this.StatsPage = new System.Windows.Forms.TabPage();
            this.ConfigPage = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.OpenSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.OpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportFromExcelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportFromCSVMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.AddRecurrentButton = new System.Windows.Forms.ToolStripButton();
            this.AdjustBalanceButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.UndoSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.UndoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.BalanceTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.AboutButton = new System.Windows.Forms.ToolStripButton();
            this.AndroidButton = new System.Windows.Forms.ToolStripButton();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.MainTabControl.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.MainTabControl);
            resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Name = "toolStripContainer1";
            resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // MainTabControl
            // 
            resources.ApplyResources(this.MainTabControl, "MainTabControl");
            this.MainTabControl.Controls.Add(this.EventsPage);
            this.MainTabControl.Controls.Add(this.RecurrentPage);
            this.MainTabControl.Controls.Add(this.StatsPage);
            this.MainTabControl.Controls.Add(this.ConfigPage);
            this.MainTabControl.ImageList = this.imageList1;
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.MainTabControl_Selected);
            this.MainTabControl.DoubleClick += new System.EventHandler(this.MainTabControl_DoubleClick);
            // 
            // EventsPage
            // 
            resources.ApplyResources(this.EventsPage, "EventsPage");
            this.EventsPage.Name = "EventsPage";
            this.EventsPage.UseVisualStyleBackColor = true;
            // 
            // RecurrentPage
            // 
            resources.ApplyResources(this.RecurrentPage, "RecurrentPage");
            this.RecurrentPage.Name = "RecurrentPage";
            this.RecurrentPage.UseVisualStyleBackColor = true;
            // 
            // StatsPage
            // 
            resources.ApplyResources(this.StatsPage, "StatsPage");
            this.StatsPage.Name = "StatsPage";
            this.StatsPage.UseVisualStyleBackColor = true;
            // 
            // ConfigPage
            // 
            resources.ApplyResources(this.ConfigPage, "ConfigPage");
            this.ConfigPage.Name = "ConfigPage";
            this.ConfigPage.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Empty.bmp");
            this.imageList1.Images.SetKeyName(1, "RecurrenceIcon.bmp");
            this.imageList1.Images.SetKeyName(2, "_active_ PlusMinus.bmp");
            this.imageList1.Images.SetKeyName(3, "_active_ Charts.bmp");
            this.imageList1.Images.SetKeyName(4, "_active_ Settings.bmp");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenSplitButton,
            this.SaveSplitButton,
            this.toolStripSeparator1,
            this.AddButton,
            this.AddRecurrentButton,
            this.AdjustBalanceButton,
            this.toolStripSeparator5,
            this.UndoSplitButton,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.BalanceTextBox,
            this.toolStripSeparator3,
            this.toolStripSeparator4,
            this.AboutButton,
            this.AndroidButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // OpenSplitButton
            // 
            this.OpenSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenMenuItem,
            this.NewMenuItem,
            this.ImportFromExcelMenuItem,
            this.ImportFromCSVMenuItem});
            resources.ApplyResources(this.OpenSplitButton, "OpenSplitButton");
            this.OpenSplitButton.Name = "OpenSplitButton";
            this.OpenSplitButton.ButtonClick += new System.EventHandler(this.OpenButton_Click);
            // 
            // OpenMenuItem
            // 
            resources.ApplyResources(this.OpenMenuItem, "OpenMenuItem");
            this.OpenMenuItem.Name = "OpenMenuItem";
            this.OpenMenuItem.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // NewMenuItem
            // 
            resources.ApplyResources(this.NewMenuItem, "NewMenuItem");
            this.NewMenuItem.Name = "NewMenuItem";
            this.NewMenuItem.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // ImportFromExcelMenuItem
            // 
            resources.ApplyResources(this.ImportFromExcelMenuItem, "ImportFromExcelMenuItem");
            this.ImportFromExcelMenuItem.Name = "ImportFromExcelMenuItem";
            this.ImportFromExcelMenuItem.Click += new System.EventHandler(this.ImportFromExcel_Click);
            // 
            // ImportFromCSVMenuItem
            // 
            resources.ApplyResources(this.ImportFromCSVMenuItem, "ImportFromCSVMenuItem");
            this.ImportFromCSVMenuItem.Name = "ImportFromCSVMenuItem";
            this.ImportFromCSVMenuItem.Click += new System.EventHandler(this.ImportFromCSVMenuItem_Click);
            // 
            // SaveSplitButton
            // 
            this.SaveSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveMenuItem,
            this.toolStripMenuItem2,
            this.renameToolStripMenuItem,
            this.exportToExcelToolStripMenuItem,
            this.exportToCSVToolStripMenuItem,
            this.printToolStripMenuItem});
            resources.ApplyResources(this.SaveSplitButton, "SaveSplitButton");
            this.SaveSplitButton.Name = "SaveSplitButton";
            this.SaveSplitButton.ButtonClick += new System.EventHandler(this.SaveButton_Click);
            // 
            // SaveMenuItem
            // 
            resources.ApplyResources(this.SaveMenuItem, "SaveMenuItem");
            this.SaveMenuItem.Name = "SaveMenuItem";
            this.SaveMenuItem.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.SaveAsButton_Click);
            // 
            // renameToolStripMenuItem
            // 
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // exportToExcelToolStripMenuItem
            // 
            resources.ApplyResources(this.exportToExcelToolStripMenuItem, "exportToExcelToolStripMenuItem");
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            this.exportToExcelToolStripMenuItem.Click += new System.EventHandler(this.ExportToExcel_Click);
            // 
            // exportToCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.exportToCSVToolStripMenuItem, "exportToCSVToolStripMenuItem");
            this.exportToCSVToolStripMenuItem.Name = "exportToCSVToolStripMenuItem";
            this.exportToCSVToolStripMenuItem.Click += new System.EventHandler(this.ExportToCSV_Click);
            // 
            // printToolStripMenuItem
            // 
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // AddRecurrentButton
            // 
            resources.ApplyResources(this.AddRecurrentButton, "AddRecurrentButton");
            this.AddRecurrentButton.Name = "AddRecurrentButton";
            this.AddRecurrentButton.Click += new System.EventHandler(this.AddRecurrentButton_Click);
            // 
            // AdjustBalanceButton
            // 
            resources.ApplyResources(this.AdjustBalanceButton, "AdjustBalanceButton");
            this.AdjustBalanceButton.Name = "AdjustBalanceButton";
            this.AdjustBalanceButton.Click += new System.EventHandler(this.AdjustBalanceButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // UndoSplitButton
            // 
            this.UndoSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UndoSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoMenuItem,
            this.RedoMenuItem});
            resources.ApplyResources(this.UndoSplitButton, "UndoSplitButton");
            this.UndoSplitButton.Name = "UndoSplitButton";
            this.UndoSplitButton.ButtonClick += new System.EventHandler(this.UndoButton_Click);
            // 
            // UndoMenuItem
            // 
            resources.ApplyResources(this.UndoMenuItem, "UndoMenuItem");
            this.UndoMenuItem.Name = "UndoMenuItem";
            this.UndoMenuItem.Click += new System.EventHandler(this.UndoButton_Click);
            // 
            // RedoMenuItem
            // 
            resources.ApplyResources(this.RedoMenuItem, "RedoMenuItem");
            this.RedoMenuItem.Name = "RedoMenuItem";
            this.RedoMenuItem.Click += new System.EventHandler(this.RedoButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // BalanceTextBox
            // 
            this.BalanceTextBox.BackColor = System.Drawing.Color.Red;
            this.BalanceTextBox.CausesValidation = false;
            this.BalanceTextBox.HideSelection = false;
            resources.ApplyResources(this.BalanceTextBox, "BalanceTextBox");
            this.BalanceTextBox.TextBox.MinimumSize = new System.Drawing.Size(this.BalanceTextBox.Width, 0); // Mono sizes the box to its text, then never widens it
            this.BalanceTextBox.Name = "BalanceTextBox";
            this.BalanceTextBox.ReadOnly = true;
            this.BalanceTextBox.TextBox.DoubleClick += new System.EventHandler(this.AdjustBalanceButton_Click); // Mono never raises ToolStripTextBox.DoubleClick
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // AboutButton
            // 
            this.AboutButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.AboutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.AboutButton, "AboutButton");
            this.AboutButton.Name = "AboutButton";
            this.AboutButton.Click += new System.EventHandler(this.AboutButton_Click);
            // 
            // AndroidButton
            // 
            this.AndroidButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.AndroidButton, "AndroidButton");
            this.AndroidButton.Name = "AndroidButton";
            this.AndroidButton.Click += new System.EventHandler(this.AndroidButton_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "Events Sheet";
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.AllowSelection = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.Document = this.printDocument1;
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.HelpButton = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.MainTabControl.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabControl MainTabControl;
        private System.Windows.Forms.TabPage EventsPage;
        private System.Windows.Forms.TabPage RecurrentPage;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton AddButton;
        private System.Windows.Forms.ToolStripButton AddRecurrentButton;
        private System.Windows.Forms.ToolStripButton AdjustBalanceButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox BalanceTextBox;
        private System.Windows.Forms.TabPage StatsPage;
        private System.Windows.Forms.TabPage ConfigPage;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton AboutButton;
        private System.Windows.Forms.ToolStripSplitButton OpenSplitButton;
        private System.Windows.Forms.ToolStripMenuItem OpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewMenuItem;
        private System.Windows.Forms.ToolStripSplitButton SaveSplitButton;
        private System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exportToExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportFromExcelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton AndroidButton;
        private System.Windows.Forms.ToolStripMenuItem ImportFromCSVMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSplitButton UndoSplitButton;
        private System.Windows.Forms.ToolStripMenuItem UndoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RedoMenuItem;
    }
}

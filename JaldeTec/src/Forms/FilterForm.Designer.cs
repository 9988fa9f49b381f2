using System;
using System.Windows.Forms;

namespace JaldeTec.Forms
{
  partial class FilterForm
  {
    public delegate void SimpleHandler();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ClearSearchButton = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SearchTextBox = new System.Windows.Forms.TextBox();
            this.SearchLabel = new System.Windows.Forms.Label();
            this.FilterCountLabel = new System.Windows.Forms.Label();
            this.TotalGroup = new System.Windows.Forms.GroupBox();
            this.SelectedSumBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.IncomeSumBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ExpenseSumBox = new System.Windows.Forms.TextBox();
            this.MarginBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ShowButton = new System.Windows.Forms.Button();
            this.FilterOnCheckBox = new System.Windows.Forms.CheckBox();
            this.FieldsGroup = new System.Windows.Forms.GroupBox();
            this.TreesPanel = new System.Windows.Forms.Panel();
            this.FromDTPicker = new System.Windows.Forms.DateTimePicker();
            this.ToDTPicker = new System.Windows.Forms.DateTimePicker();
            this.AdjusterCB = new System.Windows.Forms.CheckBox();
            this.ToFarthestDateCB = new System.Windows.Forms.CheckBox();
            this.FromOldestDateCB = new System.Windows.Forms.CheckBox();
            this.MinAmountBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.TotalGroup.SuspendLayout();
            this.FieldsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.ClearSearchButton);
            this.panel1.Controls.Add(this.SearchTextBox);
            this.panel1.Controls.Add(this.SearchLabel);
            this.panel1.Controls.Add(this.FilterCountLabel);
            this.panel1.Controls.Add(this.TotalGroup);
            this.panel1.Controls.Add(this.ShowButton);
            this.panel1.Controls.Add(this.FilterOnCheckBox);
            this.panel1.Controls.Add(this.FieldsGroup);
            this.panel1.Name = "panel1";
            // 
            // ClearSearchButton
            // 
            resources.ApplyResources(this.ClearSearchButton, "ClearSearchButton");
            this.ClearSearchButton.FlatAppearance.BorderSize = 0;
            this.ClearSearchButton.ImageList = this.imageList1;
            this.ClearSearchButton.Name = "ClearSearchButton";
            this.ClearSearchButton.UseVisualStyleBackColor = true;
            this.ClearSearchButton.Click += new System.EventHandler(this.ClearSearchButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "up-arrow-square-silver.png");
            this.imageList1.Images.SetKeyName(1, "down-arrow-square-silver.png");
            this.imageList1.Images.SetKeyName(2, "Delete_16x16_small.png");
            // 
            // SearchTextBox
            // 
            resources.ApplyResources(this.SearchTextBox, "SearchTextBox");
            this.SearchTextBox.Name = "SearchTextBox";
            this.SearchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
            // 
            // SearchLabel
            // 
            resources.ApplyResources(this.SearchLabel, "SearchLabel");
            this.SearchLabel.Name = "SearchLabel";
            // 
            // FilterCountLabel
            // 
            resources.ApplyResources(this.FilterCountLabel, "FilterCountLabel");
            this.FilterCountLabel.Name = "FilterCountLabel";
            // 
            // TotalGroup
            // 
            resources.ApplyResources(this.TotalGroup, "TotalGroup");
            this.TotalGroup.Controls.Add(this.SelectedSumBox);
            this.TotalGroup.Controls.Add(this.label5);
            this.TotalGroup.Controls.Add(this.label6);
            this.TotalGroup.Controls.Add(this.IncomeSumBox);
            this.TotalGroup.Controls.Add(this.label7);
            this.TotalGroup.Controls.Add(this.ExpenseSumBox);
            this.TotalGroup.Controls.Add(this.MarginBox);
            this.TotalGroup.Controls.Add(this.label4);
            this.TotalGroup.Name = "TotalGroup";
            this.TotalGroup.TabStop = false;
            // 
            // SelectedSumBox
            // 
            resources.ApplyResources(this.SelectedSumBox, "SelectedSumBox");
            this.SelectedSumBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.SelectedSumBox.Name = "SelectedSumBox";
            this.SelectedSumBox.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // IncomeSumBox
            // 
            resources.ApplyResources(this.IncomeSumBox, "IncomeSumBox");
            this.IncomeSumBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.IncomeSumBox.ForeColor = System.Drawing.Color.DarkGreen;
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
            resources.ApplyResources(this.ExpenseSumBox, "ExpenseSumBox");
            this.ExpenseSumBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ExpenseSumBox.ForeColor = System.Drawing.Color.Red;
            this.ExpenseSumBox.Name = "ExpenseSumBox";
            this.ExpenseSumBox.ReadOnly = true;
            // 
            // MarginBox
            // 
            resources.ApplyResources(this.MarginBox, "MarginBox");
            this.MarginBox.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.MarginBox.Name = "MarginBox";
            this.MarginBox.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ShowButton
            // 
            resources.ApplyResources(this.ShowButton, "ShowButton");
            this.ShowButton.FlatAppearance.BorderSize = 0;
            this.ShowButton.ImageList = this.imageList1;
            this.ShowButton.Name = "ShowButton";
            this.ShowButton.UseVisualStyleBackColor = true;
            this.ShowButton.Click += new System.EventHandler(this.ShowButton_Click);
            // 
            // FilterOnCheckBox
            // 
            resources.ApplyResources(this.FilterOnCheckBox, "FilterOnCheckBox");
            this.FilterOnCheckBox.Name = "FilterOnCheckBox";
            this.FilterOnCheckBox.UseVisualStyleBackColor = true;
            this.FilterOnCheckBox.CheckedChanged += new System.EventHandler(this.FilterOnCheckBox_CheckedChanged);
            // 
            // FieldsGroup
            // 
            resources.ApplyResources(this.FieldsGroup, "FieldsGroup");
            this.FieldsGroup.Controls.Add(this.TreesPanel);
            this.FieldsGroup.Controls.Add(this.FromDTPicker);
            this.FieldsGroup.Controls.Add(this.ToDTPicker);
            this.FieldsGroup.Controls.Add(this.AdjusterCB);
            this.FieldsGroup.Controls.Add(this.ToFarthestDateCB);
            this.FieldsGroup.Controls.Add(this.FromOldestDateCB);
            this.FieldsGroup.Controls.Add(this.MinAmountBox);
            this.FieldsGroup.Controls.Add(this.label3);
            this.FieldsGroup.Controls.Add(this.label2);
            this.FieldsGroup.Controls.Add(this.label1);
            this.FieldsGroup.Name = "FieldsGroup";
            this.FieldsGroup.TabStop = false;
            // 
            // TreesPanel
            // 
            resources.ApplyResources(this.TreesPanel, "TreesPanel");
            this.TreesPanel.Name = "TreesPanel";
            // 
            // FromDTPicker
            // 
            resources.ApplyResources(this.FromDTPicker, "FromDTPicker");
            this.FromDTPicker.Name = "FromDTPicker";
            this.FromDTPicker.ValueChanged += new System.EventHandler(this.FromDTPicker_ValueChanged);
            // 
            // ToDTPicker
            // 
            resources.ApplyResources(this.ToDTPicker, "ToDTPicker");
            this.ToDTPicker.Name = "ToDTPicker";
            this.ToDTPicker.ValueChanged += new System.EventHandler(this.ToDTPicker_ValueChanged);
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
            // ToFarthestDateCB
            // 
            resources.ApplyResources(this.ToFarthestDateCB, "ToFarthestDateCB");
            this.ToFarthestDateCB.Checked = true;
            this.ToFarthestDateCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToFarthestDateCB.Name = "ToFarthestDateCB";
            this.ToFarthestDateCB.UseVisualStyleBackColor = true;
            this.ToFarthestDateCB.CheckedChanged += new System.EventHandler(this.ToFarthestDateCB_CheckedChanged);
            // 
            // FromOldestDateCB
            // 
            resources.ApplyResources(this.FromOldestDateCB, "FromOldestDateCB");
            this.FromOldestDateCB.Checked = true;
            this.FromOldestDateCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.FromOldestDateCB.Name = "FromOldestDateCB";
            this.FromOldestDateCB.UseVisualStyleBackColor = true;
            this.FromOldestDateCB.CheckedChanged += new System.EventHandler(this.FromOldestDateCB_CheckedChanged);
            // 
            // MinAmountBox
            // 
            resources.ApplyResources(this.MinAmountBox, "MinAmountBox");
            this.MinAmountBox.Name = "MinAmountBox";
            this.MinAmountBox.TextChanged += new System.EventHandler(this.MinAmountBox_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FilterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "FilterForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.TotalGroup.ResumeLayout(false);
            this.TotalGroup.PerformLayout();
            this.FieldsGroup.ResumeLayout(false);
            this.FieldsGroup.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button ShowButton;
    private System.Windows.Forms.CheckBox FilterOnCheckBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.DateTimePicker FromDTPicker;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker ToDTPicker;
    private System.Windows.Forms.TextBox MinAmountBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ToFarthestDateCB;
        private System.Windows.Forms.CheckBox FromOldestDateCB;
    public GroupBox FieldsGroup;
        private System.Windows.Forms.CheckBox AdjusterCB;
        private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox IncomeSumBox;
        private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox ExpenseSumBox;
        private System.Windows.Forms.TextBox MarginBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label FilterCountLabel;
    public GroupBox TotalGroup;
        private ImageList imageList1;
        private TextBox SearchTextBox;
    private Label SearchLabel;
    private Button ClearSearchButton;
    public Panel panel1;
        private Panel TreesPanel;
    private TextBox SelectedSumBox;
    private Label label5;
  }
}

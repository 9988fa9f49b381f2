namespace JaldeTec.Forms
{
    partial class DailyBalanceChart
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.ChartScrollPanel = new System.Windows.Forms.Panel();
            this.ChartPanel = new JaldeTec.Forms.DailyBalanceChart.ChartSurface();
            this.ChartHScrollBar = new System.Windows.Forms.HScrollBar();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.CollapseButton = new System.Windows.Forms.Button();
            this.chartToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.ChartScrollPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ChartScrollPanel);
            this.panel1.Controls.Add(this.buttonPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 160);
            this.panel1.TabIndex = 0;
            // 
            // ChartScrollPanel
            // 
            this.ChartScrollPanel.BackColor = System.Drawing.SystemColors.Window;
            this.ChartScrollPanel.Controls.Add(this.ChartPanel);
            this.ChartScrollPanel.Controls.Add(this.ChartHScrollBar);
            this.ChartScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartScrollPanel.Location = new System.Drawing.Point(0, 30);
            this.ChartScrollPanel.Name = "ChartScrollPanel";
            this.ChartScrollPanel.Size = new System.Drawing.Size(700, 130);
            this.ChartScrollPanel.TabIndex = 1;
            this.ChartScrollPanel.Resize += new System.EventHandler(this.ChartScrollPanel_Resize);
            // 
            // ChartPanel
            // 
            this.ChartPanel.BackColor = System.Drawing.Color.White;
            this.ChartPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ChartPanel.Location = new System.Drawing.Point(0, 0);
            this.ChartPanel.Name = "ChartPanel";
            this.ChartPanel.Size = new System.Drawing.Size(700, 130);
            this.ChartPanel.TabIndex = 0;
            this.ChartPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ChartPanel_Paint);
            this.ChartPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChartPanel_MouseClick);
            this.ChartPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChartPanel_MouseMove);
            this.ChartPanel.Resize += new System.EventHandler(this.ChartPanel_Resize);
            // 
            // ChartHScrollBar
            // 
            this.ChartHScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ChartHScrollBar.Location = new System.Drawing.Point(0, 113);
            this.ChartHScrollBar.Name = "ChartHScrollBar";
            this.ChartHScrollBar.Size = new System.Drawing.Size(700, 17);
            this.ChartHScrollBar.TabIndex = 1;
            this.ChartHScrollBar.Visible = false;
            this.ChartHScrollBar.ValueChanged += new System.EventHandler(this.ChartHScrollBar_ValueChanged);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.CollapseButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(700, 30);
            this.buttonPanel.TabIndex = 0;
            this.buttonPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.buttonPanel_Paint);
            // 
            // CollapseButton
            // 
            this.CollapseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CollapseButton.Location = new System.Drawing.Point(2, 2);
            this.CollapseButton.Name = "CollapseButton";
            this.CollapseButton.Size = new System.Drawing.Size(26, 22);
            this.CollapseButton.TabIndex = 0;
            this.CollapseButton.TabStop = false;
            this.CollapseButton.Text = "\u25BC";
            this.CollapseButton.UseVisualStyleBackColor = true;
            this.CollapseButton.Click += new System.EventHandler(this.CollapseButton_Click);
            // 
            // chartToolTip
            // 
            this.chartToolTip.AutoPopDelay = 10000;
            this.chartToolTip.InitialDelay = 300;
            this.chartToolTip.ReshowDelay = 100;
            // 
            // DailyBalanceChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 160);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DailyBalanceChart";
            this.ShowInTaskbar = false;
            this.Text = "Daily balance";
            this.panel1.ResumeLayout(false);
            this.ChartScrollPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel ChartScrollPanel;
        private JaldeTec.Forms.DailyBalanceChart.ChartSurface ChartPanel;
        private System.Windows.Forms.HScrollBar ChartHScrollBar;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button CollapseButton;
        private System.Windows.Forms.ToolTip chartToolTip;
    }
}

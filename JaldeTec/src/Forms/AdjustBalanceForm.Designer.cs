namespace JaldeTec.Forms
{
    partial class AdjustBalanceForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.DateBox = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.BalanceBox = new System.Windows.Forms.TextBox();
            this.DlgOkButton = new System.Windows.Forms.Button();
            this.DlgCancelButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date:";
            // 
            // DateBox
            // 
            this.DateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateBox.Location = new System.Drawing.Point(110, 12);
            this.DateBox.Name = "DateBox";
            this.DateBox.Size = new System.Drawing.Size(130, 20);
            this.DateBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "New balance:";
            // 
            // BalanceBox
            // 
            this.BalanceBox.Location = new System.Drawing.Point(110, 42);
            this.BalanceBox.Name = "BalanceBox";
            this.BalanceBox.Size = new System.Drawing.Size(130, 20);
            this.BalanceBox.TabIndex = 3;
            this.BalanceBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DlgOkButton
            // 
            this.DlgOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DlgOkButton.Location = new System.Drawing.Point(84, 80);
            this.DlgOkButton.Name = "DlgOkButton";
            this.DlgOkButton.Size = new System.Drawing.Size(75, 23);
            this.DlgOkButton.TabIndex = 4;
            this.DlgOkButton.Text = "OK";
            this.DlgOkButton.UseVisualStyleBackColor = true;
            // 
            // DlgCancelButton
            // 
            this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DlgCancelButton.Location = new System.Drawing.Point(165, 80);
            this.DlgCancelButton.Name = "DlgCancelButton";
            this.DlgCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DlgCancelButton.TabIndex = 5;
            this.DlgCancelButton.Text = "Cancel";
            this.DlgCancelButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.DateBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.BalanceBox);
            this.panel1.Controls.Add(this.DlgOkButton);
            this.panel1.Controls.Add(this.DlgCancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(254, 116);
            this.panel1.TabIndex = 0;
            // 
            // AdjustBalanceForm
            // 
            this.AcceptButton = this.DlgOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DlgCancelButton;
            this.ClientSize = new System.Drawing.Size(254, 116);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdjustBalanceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adjust balance";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdjustBalanceForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.AdjustBalanceForm_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.DateTimePicker DateBox;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox BalanceBox;
        private System.Windows.Forms.Button DlgOkButton;
        private System.Windows.Forms.Button DlgCancelButton;
    }
}

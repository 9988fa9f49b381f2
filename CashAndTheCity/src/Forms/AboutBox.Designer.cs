namespace CashAndTheCity.Forms
{
    partial class AboutBox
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
            this.ProductLabel = new System.Windows.Forms.Label();
            this.LongNameLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.LicenseLabel = new System.Windows.Forms.Label();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.CompanyLabel = new System.Windows.Forms.Label();
            this.DlgOkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProductLabel
            // 
            this.ProductLabel.AutoSize = true;
            this.ProductLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ProductLabel.Location = new System.Drawing.Point(12, 12);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.Size = new System.Drawing.Size(60, 20);
            this.ProductLabel.TabIndex = 0;
            // 
            // LongNameLabel
            // 
            this.LongNameLabel.AutoSize = true;
            this.LongNameLabel.Location = new System.Drawing.Point(13, 42);
            this.LongNameLabel.Name = "LongNameLabel";
            this.LongNameLabel.Size = new System.Drawing.Size(60, 13);
            this.LongNameLabel.TabIndex = 1;
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(13, 66);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(60, 13);
            this.VersionLabel.TabIndex = 2;
            // 
            // LicenseLabel
            // 
            this.LicenseLabel.AutoSize = true;
            this.LicenseLabel.Location = new System.Drawing.Point(13, 90);
            this.LicenseLabel.Name = "LicenseLabel";
            this.LicenseLabel.Size = new System.Drawing.Size(60, 13);
            this.LicenseLabel.TabIndex = 3;
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Location = new System.Drawing.Point(13, 114);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(60, 13);
            this.CopyrightLabel.TabIndex = 4;
            // 
            // CompanyLabel
            // 
            this.CompanyLabel.AutoSize = true;
            this.CompanyLabel.Location = new System.Drawing.Point(13, 138);
            this.CompanyLabel.Name = "CompanyLabel";
            this.CompanyLabel.Size = new System.Drawing.Size(60, 13);
            this.CompanyLabel.TabIndex = 5;
            // 
            // DlgOkButton
            // 
            this.DlgOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DlgOkButton.Location = new System.Drawing.Point(273, 170);
            this.DlgOkButton.Name = "DlgOkButton";
            this.DlgOkButton.Size = new System.Drawing.Size(75, 23);
            this.DlgOkButton.TabIndex = 6;
            this.DlgOkButton.Text = "OK";
            this.DlgOkButton.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.DlgOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DlgOkButton;
            this.ClientSize = new System.Drawing.Size(360, 205);
            this.Controls.Add(this.DlgOkButton);
            this.Controls.Add(this.CompanyLabel);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.LicenseLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.LongNameLabel);
            this.Controls.Add(this.ProductLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.VisibleChanged += new System.EventHandler(this.AboutBox_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label ProductLabel;
        private System.Windows.Forms.Label LongNameLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Label LicenseLabel;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.Label CompanyLabel;
        private System.Windows.Forms.Button DlgOkButton;
    }
}

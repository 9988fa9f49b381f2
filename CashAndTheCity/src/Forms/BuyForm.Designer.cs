namespace CashAndTheCity.Forms
{
    partial class BuyForm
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
            this.LicenseLabel = new System.Windows.Forms.Label();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameBox = new System.Windows.Forms.TextBox();
            this.KeyLabel = new System.Windows.Forms.Label();
            this.KeyBox = new System.Windows.Forms.TextBox();
            this.ActivateButton = new System.Windows.Forms.Button();
            this.BuyButton = new System.Windows.Forms.Button();
            this.DlgCloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LicenseLabel
            // 
            this.LicenseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.LicenseLabel.Location = new System.Drawing.Point(12, 12);
            this.LicenseLabel.Name = "LicenseLabel";
            this.LicenseLabel.Size = new System.Drawing.Size(376, 20);
            this.LicenseLabel.TabIndex = 0;
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new System.Drawing.Point(12, 40);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(376, 30);
            this.InfoLabel.TabIndex = 1;
            this.InfoLabel.Text = "To keep using the program, buy a licence, then activate this copy with your user name and activation key.";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new System.Drawing.Point(12, 85);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(61, 13);
            this.UserNameLabel.TabIndex = 2;
            this.UserNameLabel.Text = "User name:";
            // 
            // UserNameBox
            // 
            this.UserNameBox.Location = new System.Drawing.Point(110, 82);
            this.UserNameBox.Name = "UserNameBox";
            this.UserNameBox.Size = new System.Drawing.Size(278, 20);
            this.UserNameBox.TabIndex = 3;
            // 
            // KeyLabel
            // 
            this.KeyLabel.AutoSize = true;
            this.KeyLabel.Location = new System.Drawing.Point(12, 113);
            this.KeyLabel.Name = "KeyLabel";
            this.KeyLabel.Size = new System.Drawing.Size(78, 13);
            this.KeyLabel.TabIndex = 4;
            this.KeyLabel.Text = "Activation key:";
            // 
            // KeyBox
            // 
            this.KeyBox.Location = new System.Drawing.Point(110, 110);
            this.KeyBox.Name = "KeyBox";
            this.KeyBox.Size = new System.Drawing.Size(278, 20);
            this.KeyBox.TabIndex = 5;
            // 
            // ActivateButton
            // 
            this.ActivateButton.Location = new System.Drawing.Point(110, 140);
            this.ActivateButton.Name = "ActivateButton";
            this.ActivateButton.Size = new System.Drawing.Size(90, 23);
            this.ActivateButton.TabIndex = 6;
            this.ActivateButton.Text = "Activate";
            this.ActivateButton.UseVisualStyleBackColor = true;
            this.ActivateButton.Click += new System.EventHandler(this.ActivateButton_Click);
            // 
            // BuyButton
            // 
            this.BuyButton.Location = new System.Drawing.Point(12, 185);
            this.BuyButton.Name = "BuyButton";
            this.BuyButton.Size = new System.Drawing.Size(90, 23);
            this.BuyButton.TabIndex = 7;
            this.BuyButton.Text = "Buy...";
            this.BuyButton.UseVisualStyleBackColor = true;
            this.BuyButton.Click += new System.EventHandler(this.BuyButton_Click);
            // 
            // DlgCloseButton
            // 
            this.DlgCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DlgCloseButton.Location = new System.Drawing.Point(313, 185);
            this.DlgCloseButton.Name = "DlgCloseButton";
            this.DlgCloseButton.Size = new System.Drawing.Size(75, 23);
            this.DlgCloseButton.TabIndex = 8;
            this.DlgCloseButton.Text = "Close";
            this.DlgCloseButton.UseVisualStyleBackColor = true;
            // 
            // BuyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DlgCloseButton;
            this.ClientSize = new System.Drawing.Size(400, 220);
            this.Controls.Add(this.DlgCloseButton);
            this.Controls.Add(this.BuyButton);
            this.Controls.Add(this.ActivateButton);
            this.Controls.Add(this.KeyBox);
            this.Controls.Add(this.KeyLabel);
            this.Controls.Add(this.UserNameBox);
            this.Controls.Add(this.UserNameLabel);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.LicenseLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licence";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label LicenseLabel;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.Label UserNameLabel;
        private System.Windows.Forms.TextBox UserNameBox;
        private System.Windows.Forms.Label KeyLabel;
        private System.Windows.Forms.TextBox KeyBox;
        private System.Windows.Forms.Button ActivateButton;
        private System.Windows.Forms.Button BuyButton;
        private System.Windows.Forms.Button DlgCloseButton;
    }
}

namespace JaldeTec.Forms
{
    partial class LockForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.PasswordBox = new System.Windows.Forms.TextBox();
            this.DlgCancelButton = new System.Windows.Forms.Button();
            this.DlgOkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Password:";
            // 
            // PasswordBox
            // 
            this.PasswordBox.Location = new System.Drawing.Point(90, 12);
            this.PasswordBox.Name = "PasswordBox";
            this.PasswordBox.Size = new System.Drawing.Size(170, 20);
            this.PasswordBox.TabIndex = 1;
            this.PasswordBox.UseSystemPasswordChar = true;
            // 
            // DlgOkButton
            // 
            this.DlgOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DlgOkButton.Location = new System.Drawing.Point(104, 48);
            this.DlgOkButton.Name = "DlgOkButton";
            this.DlgOkButton.Size = new System.Drawing.Size(75, 23);
            this.DlgOkButton.TabIndex = 2;
            this.DlgOkButton.Text = "OK";
            this.DlgOkButton.UseVisualStyleBackColor = true;
            // 
            // DlgCancelButton
            // 
            this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DlgCancelButton.Location = new System.Drawing.Point(185, 48);
            this.DlgCancelButton.Name = "DlgCancelButton";
            this.DlgCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DlgCancelButton.TabIndex = 3;
            this.DlgCancelButton.Text = "Cancel";
            this.DlgCancelButton.UseVisualStyleBackColor = true;
            // 
            // LockForm
            // 
            this.AcceptButton = this.DlgOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DlgCancelButton;
            this.ClientSize = new System.Drawing.Size(274, 84);
            this.Controls.Add(this.DlgCancelButton);
            this.Controls.Add(this.DlgOkButton);
            this.Controls.Add(this.PasswordBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File password";
            this.VisibleChanged += new System.EventHandler(this.LockForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox PasswordBox;
        private System.Windows.Forms.Button DlgCancelButton;
        private System.Windows.Forms.Button DlgOkButton;
    }
}

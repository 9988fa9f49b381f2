using System;
using System.Windows.Forms;

namespace JaldeTec.Forms
{
    public partial class LockForm : Form
    {
        /// <summary>
        /// Dialog that asks for a file password: the one to lock the file with, or the one to open
        /// a locked file. The caller reads Password after an OK result.
        /// </summary>
        public LockForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The typed password. Callers set it to "" so a reused dialog does not show the last one.
        /// </summary>
        public string Password { get { return this.PasswordBox.Text; } set { this.PasswordBox.Text = value; } }

        private void LockForm_VisibleChanged(object sender, EventArgs e)
        {
            // The dialog is reused, so the box gets the focus on every showing.
            if (this.Visible)
            {
                this.PasswordBox.Focus();
                this.PasswordBox.SelectAll();
            }
        }
    }
}

/*
 * Dialog that asks for a new file name and closes with OK only when the name is non-empty; Cancel
 * closes through the button's preset DialogResult.
 */
using System;
using System.Windows.Forms;

using CashFlowPlanner;

namespace JaldeTec.Forms
{
    public partial class RenameForm : Form
    {
        public RenameForm()
        {
            InitializeComponent();
        }

        public string NewFileName { get { return this.textBox2.Text; } set { this.textBox2.Text = value; } }

        private bool isOk(ref string o_ErrorText)
        {
            // Only the empty string is rejected; a name of spaces passes.
            if (this.NewFileName == "")
            {
                o_ErrorText = "Invalid file name";
                return false;
            }

            return true;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            string errorString = "";
            if (!isOk(ref errorString))
            {
                MessageBox.Show(errorString, CultResources.STR_ErrorAdjustingBalanceTitle, MessageBoxButtons.OK);
                // The dialog stays open after the message so the name can be corrected.
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

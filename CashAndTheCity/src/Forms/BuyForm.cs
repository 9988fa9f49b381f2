using System;
using System.Windows.Forms;

using CashFlowPlanner;
using CashFlowPlanner.App;

namespace CashAndTheCity.Forms
{
    /// <summary>
    /// Shown at start when the licence check says it is due: the licence state, a Buy button, and
    /// the user name and activation key to send to the activation server. Only the server's answer
    /// can make the copy licensed.
    /// </summary>
    public partial class BuyForm : Form
    {
        public BuyForm()
        {
            InitializeComponent();

            ICATCSettings settings = CYRIDORApplication.TheInstance.Settings;
            UserNameBox.Text = settings.UserName;
            KeyBox.Text = settings.ActivationKey;
            updateLicenseText();
        }

        /// <summary>
        /// Shows the form when the shareware mode says it is time to.
        /// </summary>
        public static void AutoCheckLicense()
        {
            if (!CYRIDORApplication.TheInstance.Shareware.ShouldShowBuyForm())
                return;
            using (BuyForm form = new BuyForm())
            {
                form.ShowDialog();
            }
        }

        private void updateLicenseText()
        {
            LicenseLabel.Text = CYRIDORApplication.TheInstance.Shareware.LicenseTitleText;
        }

        /// <summary>
        /// Stores the name and key, then asks the activation server; the copy counts as activated
        /// only when the licence check passes afterwards.
        /// </summary>
        private void ActivateButton_Click(object sender, EventArgs e)
        {
            ICATCSettings settings = CYRIDORApplication.TheInstance.Settings;
            SharewareMode shareware = CYRIDORApplication.TheInstance.Shareware;
            settings.UserName = UserNameBox.Text.Trim();
            settings.ActivationKey = KeyBox.Text.Trim();
            settings.Save();

            bool answered;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                answered = shareware.SendActivationRequest();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(this, CultResources.STR_ActivationFailed + "\n" + ex.GetBaseException().Message,
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Cursor.Current = Cursors.Default;

            updateLicenseText();
            if (answered && shareware.LicenseIsOk())
            {
                MessageBox.Show(this, shareware.LicenseTitleText, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, CultResources.STR_ActivationRefused,
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BuyButton_Click(object sender, EventArgs e)
        {
            JaldeTec.Utils.WebPage.Open(this, JaldeTec.Properties.Settings.Default.BuyUrl, this.Text);
        }
    }
}

using System;
using System.Windows.Forms;

using CashFlowPlanner.App;
using JaldeTec.App;

namespace CashAndTheCity.Forms
{
    /// <summary>
    /// The About box: the program's product name, long name, version with its edition, licence
    /// state, copyright and company. The caller sets AppLongName and AppVersionCategory.
    /// </summary>
    public partial class AboutBox : Form
    {
        private string m_AppVersionCategory = "";

        public AboutBox()
        {
            InitializeComponent();

            CYRIDORApplicationWin app = CYRIDORApplicationWin.TheInstance;
            this.Text = "About " + app.AssemblyProduct;
            ProductLabel.Text = app.AssemblyProduct;
            CopyrightLabel.Text = app.AssemblyCopyright;
            CompanyLabel.Text = app.AssemblyCompany;
            updateVersionText();
        }

        public string AppLongName
        {
            get { return LongNameLabel.Text; }
            set { LongNameLabel.Text = value; }
        }

        /// <summary>
        /// The edition, shown after the version number.
        /// </summary>
        public string AppVersionCategory
        {
            get { return m_AppVersionCategory; }
            set
            {
                m_AppVersionCategory = value;
                updateVersionText();
            }
        }

        private void updateVersionText()
        {
            string version = "Version " + CYRIDORApplicationWin.TheInstance.AssemblyVersion;
            if (!string.IsNullOrEmpty(m_AppVersionCategory))
                version += " (" + m_AppVersionCategory + ")";
            VersionLabel.Text = version;
        }

        /// <summary>
        /// The box is reused, so the licence state (days left) is read on every showing.
        /// </summary>
        private void AboutBox_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                LicenseLabel.Text = CYRIDORApplication.TheInstance.Shareware.LicenseTitleText;
        }
    }
}

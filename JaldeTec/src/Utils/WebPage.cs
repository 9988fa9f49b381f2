using System;
using System.Diagnostics;
using System.Windows.Forms;
using CashFlowPlanner;

namespace JaldeTec.Utils
{
    /// <summary>
    /// Opens the program's web pages (buy, download, Android) in the user's browser.
    /// </summary>
    public static class WebPage
    {
        /// <summary>
        /// The shell opens the address; where it cannot on Linux (Mono's shell open fails for every
        /// address), the desktop's page opener xdg-open gets it. When neither can, the user is told
        /// the address.
        /// </summary>
        public static void Open(IWin32Window owner, string url, string title)
        {
            try
            {
                try
                {
                    Process.Start(url);
                }
                catch (Exception) when (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, string.Format(CultResources.STR_CannotOpenPage, url) + "\n" + ex.Message, title,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

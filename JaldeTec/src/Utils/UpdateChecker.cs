/*
 * Checks for a newer release by loading a PAD XML document from a URL, reading its program version
 * and comparing it with the application assembly's version. When the published version is higher,
 * the user is shown the version and the change notes and asked whether to open the download page.
 * AutoCheckForUpdate runs the same check only when automatic checks are enabled and the configured
 * number of days has passed since LastCheckUpdateTime. CheckForUpdate sets that time once a
 * version was read.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using CashFlowPlanner;

namespace JaldeTec.Utils
{
  public class UpdateChecker
  {
    private Assembly m_AppAssembly;
    private string m_PAD_URL;
    private string m_Download_URL;
    private XmlDocument m_xmlPAD;

    public UpdateChecker(Assembly appAssembly, string PAD_URL, string Download_URL)
    {
      m_AppAssembly = appAssembly;
      m_PAD_URL = PAD_URL;
      m_Download_URL = Download_URL;
    }

    public bool AutoCheckForUpdate()
    {
      if (!Properties.Settings.Default.AutoCheckForUpdates)
        return false;
      // Example: with a period of 7 days and a last check 3 days ago, 3 < 7 and nothing is
      // checked.
      TimeSpan ts = DateTime.Now - Properties.Settings.Default.LastCheckUpdateTime;
      if (ts.TotalDays < Properties.Settings.Default.AutoCheckUpdatePeriodDays)
        return false;
      bool res = false;
      try
      {
        // Any exception from the check is swallowed and reported as no update.
        res = CheckForUpdate(false);
      }
      catch (Exception)
      {
        // it's ok - no new update
      }
      return res;
    }

    public bool CheckForUpdate(bool bShowNoUpdates = true)
    {
      // The assembly's product attribute supplies the message box caption.
      string appTitle = ((AssemblyProductAttribute)m_AppAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
      string theLatestVersion = readPAD(m_PAD_URL) ? getTheLatestVersion() : "";
      // A failed download and a document without a version node both end here without updating
      // LastCheckUpdateTime, so the next automatic check tries again.
      if (theLatestVersion == "")
      {
        if (bShowNoUpdates)
          MessageBox.Show(CultResources.STR_NoNewVersion, appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }

      // Appending ".0" lets a published version with only major.minor or three parts be compared;
      // e.g. "2.1" becomes 2.1.0 against the assembly's version. A four-part version is taken as it is.
      Version theLatestVer = new Version(theLatestVersion.Split('.').Length < 4 ? theLatestVersion + ".0" : theLatestVersion);
      Version curVer = m_AppAssembly.GetName().Version;
      bool bRes = false;
      if (curVer < theLatestVer)
      {
        string recentChanges = getTheRecentChanges();
        // Resource texts carry the two characters backslash and n, which are turned into real line
        // breaks here.
        if (MessageBox.Show(string.Format(CultResources.STR_NewVersionAvailable, theLatestVersion, recentChanges).Replace("\\n", Environment.NewLine), appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          WebPage.Open(null, m_Download_URL, appTitle);
        // True means a newer version exists, whatever the user answered.
        bRes = true;
      }
      else if (bShowNoUpdates)
        MessageBox.Show(CultResources.STR_NoNewVersion, appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      Properties.Settings.Default.LastCheckUpdateTime = DateTime.Now;
      return bRes;
    }

    private bool readPAD(string PAD_URL)
    {
      if (m_xmlPAD == null)
        m_xmlPAD = new XmlDocument();
      // The wait cursor is restored in finally, also when loading fails.
      Cursor saveCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        m_xmlPAD.Load(PAD_URL);
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        Cursor.Current = saveCursor;
      }
      return true;
    }

    private string getTheLatestVersion()
    {
      string theLatestVersion = "";
      XmlNodeList versionNodes = m_xmlPAD.SelectNodes("/XML_DIZ_INFO/Program_Info/Program_Version");
      if (versionNodes.Count > 0)
        theLatestVersion = versionNodes[0].InnerText;
      return theLatestVersion;
    }

    private string getTheRecentChanges()
    {
      string recentChanges = "<no info about recent changes>";
      XmlNodeList nl = m_xmlPAD.SelectNodes("/XML_DIZ_INFO/Program_Info/Program_Change_Info");
      if (nl.Count > 0)
        recentChanges = nl[0].InnerText;
      return recentChanges;
    }
  }

}

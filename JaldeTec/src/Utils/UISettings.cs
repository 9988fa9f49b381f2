/*
 * Saves and restores the window state and size of registered forms, and the column widths of
 * registered grids, as user-scoped integer settings created at run time in the application's
 * settings object. Each form or grid is registered under a name that prefixes its keys. A form
 * named Main gives Main.WindowState, Main.Width and Main.Height, and a grid named Events with a
 * column Amount gives Events.Amount. Save and restore first create any missing keys, so they work
 * whether or not CreateCustomSettings ran before.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using JaldeTec.Forms;

namespace JaldeTec.Utils
{
  public class UISettings
  {
    private Dictionary<string, Form> m_Forms = new Dictionary<string, Form>();
    private Dictionary<string, DataGridView> m_Grids = new Dictionary<string, DataGridView>();

    public void AddForm(Form aForm, string name)
    {
      // Dictionary.Add throws on a name already registered, so each name can be used once per
      // collection.
      m_Forms.Add(name, aForm);
    }

    public void AddGrid(DataGridView aGrid, string name)
    {
      m_Grids.Add(name, aGrid);
    }

    public void CreateCustomSettings()
    {
      foreach (var item in m_Forms)
        createFormSettingsProps(item.Value, item.Key);
      foreach (var item in m_Grids)
        createGridSettingsProps(item.Value, item.Key);
    }

    public void SaveSettings()
    {
      foreach (var item in m_Forms)
        saveFormSettings(item.Value, item.Key);
      foreach (var item in m_Grids)
        saveGridSettings(item.Value, item.Key);
    }

    public void RestoreSettings()
    {
      foreach (var item in m_Forms)
        restoreFormSettings(item.Value, item.Key);
      foreach (var item in m_Grids)
        restoreGridSettings(item.Value, item.Key);
    }

    private void createFormSettingsProps(Form aForm, string name)
    {
      // 0 is FormWindowState.Normal. The size defaults are the form's current size, so a key never
      // saved restores to the size the form already has.
      createIntSetting(name + ".WindowState", 0);
      createIntSetting(name + ".Width", aForm.Size.Width);
      createIntSetting(name + ".Height", aForm.Size.Height);
    }

    private void saveFormSettings(Form aForm, string name)
    {
      createFormSettingsProps(aForm, name);
      saveIntValue((int)aForm.WindowState, name + ".WindowState");
      // A maximized or minimized form keeps its normal size in RestoreBounds.
      System.Drawing.Size size = aForm.WindowState == FormWindowState.Normal ? aForm.Size : aForm.RestoreBounds.Size;
      saveIntValue(size.Width, name + ".Width");
      saveIntValue(size.Height, name + ".Height");
    }

    private void restoreFormSettings(Form aForm, string name)
    {
      // Keys are created before Reload so that the reloaded values include them.
      createFormSettingsProps(aForm, name);
      Properties.Settings.Default.Reload(); // to bypass the bug in .NET (see http://social.msdn.microsoft.com/Forums/vstudio/en-US/c6e7d205-42e2-46ce-a292-26d3dc0a823c/net-35-settings-do-not-persist-after-a-reboot-if-the-app-is-not-closed?forum=csharpgeneral)
      aForm.WindowState = (FormWindowState)restoreIntValue(name + ".WindowState", (int)aForm.WindowState);
      if (aForm.WindowState == FormWindowState.Minimized)
        aForm.WindowState = FormWindowState.Normal; // don't restore minimized windows as minimized ones
      // A null value falls back to the form's current width or height.
      int width = restoreIntValue(name + ".Width", aForm.Size.Width);
      int height = restoreIntValue(name + ".Height", aForm.Size.Height);
      aForm.Size = new System.Drawing.Size(width, height);
    }

    private void createGridSettingsProps(DataGridView aGrid, string name)
    {
      foreach (DataGridViewColumn item in aGrid.Columns)
        createIntSetting(name + "." + item.Name, item.Width);
    }

    private void saveGridSettings(DataGridView aGrid, string name)
    {
      createGridSettingsProps(aGrid, name);
      foreach (DataGridViewColumn item in aGrid.Columns)
        saveIntValue(item.Width, name + "." + item.Name);
    }

    private void restoreGridSettings(DataGridView aGrid, string name)
    {
      createGridSettingsProps(aGrid, name);
      Properties.Settings.Default.Reload(); // to bypass the bug in .NET (see http://social.msdn.microsoft.com/Forums/vstudio/en-US/c6e7d205-42e2-46ce-a292-26d3dc0a823c/net-35-settings-do-not-persist-after-a-reboot-if-the-app-is-not-closed?forum=csharpgeneral)
      foreach (DataGridViewColumn item in aGrid.Columns)
        item.Width = restoreIntValue(name + "." + item.Name, item.Width);
    }

    private void saveIntValue(int intValue, string name)
    {
      // Only sets the in-memory value; nothing in this class writes the settings store.
      Properties.Settings.Default[name] = intValue;
    }

    private int restoreIntValue(string name, int defaultValue)
    {
      object anObj = Properties.Settings.Default[name];
      if (anObj == null)
        return defaultValue;
      // A stored value is expected to be an int, as createIntSetting declares that type.
      return (int)anObj;
    }

    private void createIntSetting(string name, int defaultValue)
    {
      // Creation is skipped for a key already defined, which makes every create call repeatable.
      if (Properties.Settings.Default.Properties[name] != null)
        return; // if already have been created (before)
      SettingsProperty newSetting = new SettingsProperty(name);
      newSetting.DefaultValue = defaultValue;
      newSetting.IsReadOnly = false;
      newSetting.PropertyType = typeof(int);
      // Stored by the local file settings provider with user scope, so each user keeps separate
      // values.
      newSetting.Provider = Properties.Settings.Default.Providers["LocalFileSettingsProvider"];
      newSetting.Attributes.Add(typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute());
      Properties.Settings.Default.Properties.Add(newSetting);
      return;
    }

  }

}

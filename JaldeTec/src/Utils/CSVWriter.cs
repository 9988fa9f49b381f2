/*
 * Exports the active account's events of a plan to a delimited text file. It writes one header
 * line taken from the events grid's column header texts, then one line per event. The delimiter is
 * the current culture's list separator, matching the reader's default choice. writeValue and
 * writeNewLine share m_isNewLine so that a delimiter is written before every value except the
 * first on each line.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

using CashFlowPlanner.Utils;
using CashFlowPlanner.Model;
using CashFlowPlanner;

using JaldeTec.Forms;

namespace JaldeTec.Utils
{
  public class CSVWriter
  {
    private StreamWriter m_Stream;

    private string m_Delimiter = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
    private bool m_isNewLine;

    private void writeString(string str)
    {
      // Example: He said "hi" is written as "He said ""hi""", which the reader's doubled-quote
      // rule turns back into He said "hi".
      string escaped = str.Replace("\"", "\"\""); // replace one quote (") with double quotes ("")
      // replace new line with space
      escaped = escaped.Replace("\n", " ");
      // not replace CR-LF here, because CSV file is text (not binary)
      writeValue("\"" + escaped + "\""); // values are surrounded with double quotes
    }

    private void writeValue(string val)
    {
      if (!m_isNewLine)
        m_Stream.Write(m_Delimiter);
      m_Stream.Write(val);
      m_isNewLine = false;
    }

    private void writeNewLine()
    {
      m_Stream.WriteLine();
      m_isNewLine = true;
    }

    private void writeEvents(CFAccount i_acc, TabEventsForm evForm)
    {
      DataGridViewColumnCollection cc = evForm.EventsGrid.Columns;
      writeValue(cc["Date"].HeaderText);
      writeValue(cc["IncExp"].HeaderText);
      writeValue(cc["EventType"].HeaderText);
      writeValue(cc["Description"].HeaderText);
      writeValue(cc["Tags"].HeaderText);
      writeValue(cc["Recurrent"].HeaderText);
      writeValue(cc["Amount"].HeaderText);
      writeValue(cc["Balance"].HeaderText);
      writeNewLine();
      foreach (CFEvent item in i_acc.Events)
      {
        // Header texts, direction names and the recurrence mark are written unquoted, while date,
        // text and number fields go through writeString.
        writeString(DateUtil.Date2Str(item.Date));
        writeValue(item.DirectionName);
        writeString(item.EventTypeName);
        writeString(item.Description);
        writeString(item.TagsStr);
        if (item.IsRecurrent)
          writeValue("*");
        else
          writeValue("");
        writeString(DecimalHelper.Number2EditString(item.AmountDouble));
        writeString(DecimalHelper.Number2EditString(item.BalanceDouble));
        writeNewLine();
      }
    }

    public void Write(CashFlowPlan i_plan, string i_sFileName, TabEventsForm evForm = null)
    {
      // Without a form, a new one is built only to read the grid's column header texts, and
      // disposed after.
      using (TabEventsForm madeForm = evForm == null ? new TabEventsForm(null) : null)
      using (m_Stream = new StreamWriter(i_sFileName, false))
      {
        // Reset so the header's first value gets no leading delimiter.
        m_isNewLine = true;
        writeEvents(i_plan.ActiveAccount, evForm ?? madeForm);
      }
      m_Stream = null;
    }
  }
}

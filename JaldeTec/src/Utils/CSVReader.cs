/*
 * Reads a delimited text file into an in-memory grid of trimmed strings and serves it through the
 * sheet-reader interface, offering each candidate delimiter as a selectable "worksheet". A caller
 * sets the path with OpenFile, then reads WorksheetNames, which fills the delimiter list on first
 * access. It then calls Prepare with the chosen index, which parses the whole file. Only after
 * that do RowsCount, ColumnsCount and the cell getters reflect the file. Rows are kept ragged, and
 * ColumnsCount is the widest row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using CashFlowPlanner.Utils;

namespace JaldeTec.Utils
{

public class CSVReader : CashFlowPlanner.Utils.ISheetReader
{

    private string m_filename;
    private int m_columnsCount;
    /// <summary>
    /// One list per file line, in file order; rows may differ in length.
    /// </summary>
    private List<List<string>> m_theSheet = new List<List<string>>();
    private char m_curDelimiter;
    /// <summary>
    /// Kept parallel to m_delimiters, index for index, holding the display text wrapped in single
    /// quotes, so ; is shown as ';'.
    /// </summary>
    private List<string> m_delimiterNames = new List<string>();
    private List<string> m_delimiters = new List<string>();

    public void OpenFile(string sFileName)
    {
      m_filename = sFileName;
    }

    private void initDelimiters()
    {
      // The culture's list separator is added first, so DefaultSheetIndex 0 selects it. ; and ,
      // are added only when they differ from it, which gives two entries for those cultures and
      // three otherwise.
      string listSep = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
      addDelimiter(listSep);
      if (listSep != ";")
        addDelimiter(";");
      if (listSep != ",")
        addDelimiter(",");
    }

    private void addDelimiter(string delim)
    {
      m_delimiters.Add(delim);
      m_delimiterNames.Add("'" + delim + "'");
    }

    public string GetWorksheetLabel(string defaultLabel)
    {
      // Ignores defaultLabel: the chooser is labelled with the localized delimiter text followed
      // by a colon.
      return Res.Str(CashFlowPlanner.CultResources.STR_Delimiter) + ":";
    }
    
    public IList<string> WorksheetNames
    {
      get
      {
        if (m_delimiters.Count == 0)
          initDelimiters();
        return m_delimiterNames;
      }
    }

    public int DefaultSheetIndex
    {
      get
      {
        return 0;
      }
    }

    public void Prepare(int sheetIndex)
    {
      // Only the first character of the delimiter string is used, so a multi-character list
      // separator is cut to one character. The index must refer to an entry built by
      // WorksheetNames.
      m_curDelimiter = m_delimiters[sheetIndex][0];
      readCSV();
    }

    private void readCSV()
    {
      // Clearing first lets Prepare be called again with another delimiter without mixing rows.
      m_theSheet.Clear();
      m_columnsCount = 0;
      using (StreamReader sr = new StreamReader(m_filename))
      {
        while (!sr.EndOfStream)
        {
          string sLine = sr.ReadLine();
          parseLine(sLine);
        }
      }
    }

    private void parseLine(string aLine)
    {
      List<string> oneRow = new List<string>();
      int iPos = 0;
      // An empty line adds a row with no cells. A trailing delimiter adds no empty cell: a, gives
      // one cell, while a,,b gives a, an empty cell, and b.
      while (iPos < aLine.Length)
      {
        string sCell = parseNextCell(aLine, m_curDelimiter, ref iPos);
        // Trimming also removes spaces that sat inside quotes, so a quoted " x " becomes x.
        oneRow.Add(sCell.Trim());
      }
      m_theSheet.Add(oneRow);
      if (oneRow.Count > m_columnsCount)
        m_columnsCount = oneRow.Count;
    }

    /// <summary>
    /// A doubled quote inside quotes yields one literal quote (so "" alone is an empty cell); a lone
    /// quote only toggles quoted mode, so delimiters inside quotes stay part of the cell. Example:
    /// a,"b,c",d gives a / b,c / d.
    /// </summary>
    private string parseNextCell(string aLine, char delimiter, ref int pos)
    {
      StringBuilder sb = new StringBuilder();
      bool insideQuotes = false;
      while (pos < aLine.Length)
      {
        char ch = aLine[pos];
        if (ch == '"')
        {
          if (insideQuotes && pos + 1 < aLine.Length && aLine[pos + 1] == '"')
          { // double quotes ("") - means one quote (")
            pos++;
            sb.Append('"');
          }
          else
            insideQuotes = !insideQuotes;
        }
        else if (ch == delimiter && !insideQuotes)
          break;
        else
          sb.Append(ch);
        pos++; // next char
      }
      // skip encountered delimiter
      if (pos < aLine.Length && aLine[pos] == delimiter)
        pos++;
      return sb.ToString();
    }

    public int RowsCount
    {
      get
      {
        return m_theSheet.Count;
      }
    }
    
    public int ColumnsCount
    {
      get
      {
        return m_columnsCount;
      }
    }

    public string GetCellAsString(int iRow, int iCol)
    {
      var oneRow = m_theSheet[iRow];
      // Rows shorter than ColumnsCount, and negative columns, read as empty; an out-of-range row
      // index still throws from the list.
      if (iCol >= oneRow.Count || iCol < 0)
        return string.Empty; /*considers as empty cell*/
      return oneRow[iCol];
    }

    public double GetCellAsDouble(int iRow, int iCol)
    {
      string s = GetCellAsString(iRow, iCol);
      if (s == string.Empty)
        return 0; /*considers as empty cell*/
      // Parsed with the current culture; text that is not a number throws.
      return Double.Parse(s);
    }

    public DateTime GetCellAsDate(int iRow, int iCol)
    {
      string s = GetCellAsString(iRow, iCol);
      if (s == string.Empty)
        return DateUtil.EmptyDate; /*considers as empty cell*/
      // Parsed with the current culture; text that is not a date throws.
      return DateTime.Parse(s);
    }


  }
}

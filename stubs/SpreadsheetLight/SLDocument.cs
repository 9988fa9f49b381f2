// Replacement for SpreadsheetLight built on DocumentFormat.OpenXml (a stand-in, not the original library):
// only the SLDocument members the program calls. Reading and writing of the .xlsx package is done by
// DocumentFormat.OpenXml in SLXlsxReader and SLXlsxWriter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SpreadsheetLight
{
  /// <summary>
  /// A workbook held in memory. Rows and columns are 1-based. One worksheet is the current one:
  /// cell reads and writes, row styles and column fitting all apply to it.
  /// </summary>
  public class SLDocument : IDisposable
  {
    private const int cMaxRows = 1048576;
    private const int cMaxColumns = 16384;

    private List<SLSheet> m_sheets = new List<SLSheet>();
    private int m_currentSheet;
    private bool m_date1904;

    /// <summary>
    /// A new workbook with one empty worksheet, "Sheet1", as the current one.
    /// </summary>
    public SLDocument()
    {
      m_sheets.Add(new SLSheet("Sheet1"));
      m_currentSheet = 0;
    }

    /// <summary>
    /// Opens an existing .xlsx file and reads all its worksheets; the first becomes the current one.
    /// The file is only read here and is not kept open.
    /// </summary>
    public SLDocument(string fileName)
    {
      m_sheets = SLXlsxReader.Read(fileName, out m_date1904);
      if (m_sheets.Count == 0)
        m_sheets.Add(new SLSheet("Sheet1"));
      m_currentSheet = 0;
    }

    private SLSheet current
    {
      get { return sheetsOrThrow()[m_currentSheet]; }
    }

    #region Worksheets

    public List<string> GetWorksheetNames()
    {
      List<string> names = new List<string>();
      foreach (SLSheet sheet in sheetsOrThrow())
        names.Add(sheet.Name);
      return names;
    }

    public string GetCurrentWorksheetName()
    {
      return current.Name;
    }

    /// <summary>
    /// Makes the named worksheet (names compare without case, as in Excel) the current one.
    /// Returns false, changing nothing, when there is no such sheet.
    /// </summary>
    public bool SelectWorksheet(string worksheetName)
    {
      int index = findSheet(worksheetName);
      if (index < 0)
        return false;
      m_currentSheet = index;
      return true;
    }

    /// <summary>
    /// Adds an empty worksheet at the end and makes it the current one. Returns false, changing
    /// nothing, when the name is not a valid sheet name or is already taken.
    /// </summary>
    public bool AddWorksheet(string worksheetName)
    {
      if (!isValidSheetName(worksheetName) || findSheet(worksheetName) >= 0)
        return false;
      m_sheets.Add(new SLSheet(worksheetName));
      m_currentSheet = m_sheets.Count - 1;
      return true;
    }

    /// <summary>
    /// Renames a worksheet. Returns false when there is no sheet by the old name, or the new name
    /// is not valid or belongs to another sheet.
    /// </summary>
    public bool RenameWorksheet(string existingWorksheetName, string newWorksheetName)
    {
      int index = findSheet(existingWorksheetName);
      if (index < 0 || !isValidSheetName(newWorksheetName))
        return false;
      int other = findSheet(newWorksheetName);
      if (other >= 0 && other != index)
        return false;
      m_sheets[index].Name = newWorksheetName;
      return true;
    }

    private List<SLSheet> sheetsOrThrow()
    {
      if (m_sheets == null)
        throw new ObjectDisposedException(GetType().Name);
      return m_sheets;
    }

    private int findSheet(string worksheetName)
    {
      if (worksheetName == null)
        return -1;
      List<SLSheet> sheets = sheetsOrThrow();
      for (int i = 0; i < sheets.Count; i++)
        if (string.Equals(sheets[i].Name, worksheetName, StringComparison.OrdinalIgnoreCase))
          return i;
      return -1;
    }

    /// <summary>
    /// Excel's rules: 1 to 31 characters, none of : \ / ? * [ ], not starting or ending with '.
    /// </summary>
    private static bool isValidSheetName(string name)
    {
      if (string.IsNullOrEmpty(name) || name.Length > 31)
        return false;
      if (name.IndexOfAny(new char[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
        return false;
      return name[0] != '\'' && name[name.Length - 1] != '\'';
    }

    #endregion

    #region Reading cells

    /// <summary>
    /// The current worksheet's cells that exist in the file or were written, including cells that
    /// only carry a style. The dictionary is a copy.
    /// </summary>
    public Dictionary<SLCellPoint, SLCell> GetCells()
    {
      return new Dictionary<SLCellPoint, SLCell>(current.Cells);
    }

    /// <summary>
    /// Text as stored: a string cell's text, a number as written in the file (an invariant-culture
    /// number, so dates give their serial number), TRUE/FALSE, or the error text (e.g. #N/A);
    /// "" for an empty or missing cell.
    /// </summary>
    public string GetCellValueAsString(int rowIndex, int columnIndex)
    {
      SLCell cell = getCell(rowIndex, columnIndex);
      if (cell == null || cell.Kind == SLCellKind.Empty)
        return string.Empty;
      return cell.TextValue;
    }

    /// <summary>
    /// A number cell's value, 1 or 0 for a boolean, 0 for an empty cell; a text cell is parsed
    /// with the current culture and throws FormatException when it is not a number, as does an
    /// error cell.
    /// </summary>
    public double GetCellValueAsDouble(int rowIndex, int columnIndex)
    {
      SLCell cell = getCell(rowIndex, columnIndex);
      if (cell == null)
        return 0;
      switch (cell.Kind)
      {
        case SLCellKind.Number:
          return cell.NumberValue;
        case SLCellKind.Boolean:
          return cell.BoolValue ? 1 : 0;
        case SLCellKind.Text:
          if (cell.TextValue.Trim().Length == 0)
            return 0;
          return double.Parse(cell.TextValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
        case SLCellKind.Error:
          throw new FormatException("The cell holds the error value " + cell.TextValue + ".");
        default:
          return 0;
      }
    }

    /// <summary>
    /// A number cell read as an OLE serial date (the 1904 date system is taken into account);
    /// a text cell parsed as a date with the current culture (FormatException when it is none);
    /// DateTime.MinValue for an empty cell. Booleans and errors throw FormatException.
    /// </summary>
    public DateTime GetCellValueAsDateTime(int rowIndex, int columnIndex)
    {
      SLCell cell = getCell(rowIndex, columnIndex);
      if (cell == null)
        return DateTime.MinValue;
      switch (cell.Kind)
      {
        case SLCellKind.Number:
          return cell.GetDate(m_date1904);
        case SLCellKind.Text:
          if (cell.TextValue.Trim().Length == 0)
            return DateTime.MinValue;
          return DateTime.Parse(cell.TextValue, CultureInfo.CurrentCulture);
        case SLCellKind.Empty:
          return DateTime.MinValue;
        default:
          throw new FormatException("The cell value " + cell.TextValue + " is not a date.");
      }
    }

    private SLCell getCell(int rowIndex, int columnIndex)
    {
      if (rowIndex < 1 || columnIndex < 1)
        return null;
      return current.GetCell(rowIndex, columnIndex);
    }

    #endregion

    #region Writing cells

    public bool SetCellValue(int rowIndex, int columnIndex, string data)
    {
      if (!isValidCell(rowIndex, columnIndex))
        return false;
      current.GetOrAddCell(rowIndex, columnIndex).SetText(data);
      return true;
    }

    public bool SetCellValue(int rowIndex, int columnIndex, double data)
    {
      if (!isValidCell(rowIndex, columnIndex) || double.IsNaN(data) || double.IsInfinity(data))
        return false;
      current.GetOrAddCell(rowIndex, columnIndex).SetNumber(data);
      return true;
    }

    /// <summary>
    /// Stores the date as its OLE serial number. Until the cell gets a number format of its own
    /// it is shown with Excel's built-in short date format.
    /// </summary>
    public bool SetCellValue(int rowIndex, int columnIndex, DateTime data)
    {
      if (!isValidCell(rowIndex, columnIndex))
        return false;
      // A workbook read in the 1904 date system keeps it.
      current.GetOrAddCell(rowIndex, columnIndex).SetDate(data, m_date1904);
      return true;
    }

    private static bool isValidCell(int rowIndex, int columnIndex)
    {
      return rowIndex >= 1 && rowIndex <= cMaxRows && columnIndex >= 1 && columnIndex <= cMaxColumns;
    }

    #endregion

    #region Styles and columns

    public SLStyle CreateStyle()
    {
      return new SLStyle();
    }

    /// <summary>
    /// Gives the cell (created empty when missing) a copy of the style, replacing its own style.
    /// </summary>
    public bool SetCellStyle(int rowIndex, int columnIndex, SLStyle style)
    {
      if (!isValidCell(rowIndex, columnIndex) || style == null)
        return false;
      current.GetOrAddCell(rowIndex, columnIndex).Style = style.Clone();
      return true;
    }

    /// <summary>
    /// Styles the whole row: the style is laid over the row's earlier style, and every cell of the
    /// row, present or written later, is shown with it under the cell's own style.
    /// </summary>
    public bool SetRowStyle(int rowIndex, SLStyle style)
    {
      if (rowIndex < 1 || rowIndex > cMaxRows || style == null)
        return false;
      SLStyle old;
      current.RowStyles.TryGetValue(rowIndex, out old);
      current.RowStyles[rowIndex] = SLStyle.Merge(old, style);
      return true;
    }

    /// <summary>
    /// Sets the column's width to fit its widest shown value. The width is estimated from the
    /// number of characters the value shows (dates and numbers through their format, bold text
    /// a tenth wider), not measured with a font. A column without cells keeps its width.
    /// </summary>
    public void AutoFitColumn(int columnIndex)
    {
      if (columnIndex < 1 || columnIndex > cMaxColumns)
        return;
      SLSheet sheet = current;
      double maxChars = -1;
      foreach (KeyValuePair<SLCellPoint, SLCell> kv in sheet.Cells)
      {
        if (kv.Key.ColumnIndex != columnIndex || kv.Value.Kind == SLCellKind.Empty)
          continue;
        SLStyle rowStyle;
        sheet.RowStyles.TryGetValue(kv.Key.RowIndex, out rowStyle);
        SLStyle style = SLStyle.Merge(rowStyle, kv.Value.Style);
        // A plain estimate of the characters shown: the text, the number, or a short date.
        double chars = kv.Value.Kind == SLCellKind.Number
          ? (kv.Value.IsDate ? 10 : kv.Value.NumberValue.ToString("N2").Length)
          : kv.Value.TextValue.Length;
        if (style != null && style.Bold == true)
          chars *= 1.1;
        maxChars = Math.Max(maxChars, chars);
      }
      if (maxChars < 0)
        return;
      // Open XML width: characters of the maximum digit width (7 px for Calibri 11) plus 5 px padding.
      double width = Math.Truncate((maxChars * 7 + 5) / 7 * 256) / 256;
      sheet.ColumnWidths[columnIndex] = Math.Min(255, width);
    }

    #endregion

    /// <summary>
    /// Writes the workbook as an .xlsx file, overwriting it; the current worksheet is the active
    /// tab.
    /// </summary>
    public void SaveAs(string fileName)
    {
      byte[] bytes = SLXlsxWriter.Write(sheetsOrThrow(), m_currentSheet, m_date1904);
      File.WriteAllBytes(fileName, bytes);
    }

    public void Dispose()
    {
      m_sheets = null;
    }
  }
}

// Replacement for SpreadsheetLight built on DocumentFormat.OpenXml (a stand-in, not the original library):
// reads an .xlsx package into the in-memory sheets of SLDocument.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
  /// <summary>
  /// Reads every worksheet of a workbook in tab order: values of number, shared string, inline
  /// string, formula (its cached result), boolean, error and ISO date cells. Styles are not read.
  /// </summary>
  internal static class SLXlsxReader
  {
    private static readonly Regex s_escapedChar = new Regex("_x([0-9A-Fa-f]{4})_");

    internal static List<SLSheet> Read(string fileName, out bool date1904)
    {
      List<SLSheet> sheets = new List<SLSheet>();
      date1904 = false;
      // Shared read access lets a file that Excel has open be read too.
      using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      using (SpreadsheetDocument doc = SpreadsheetDocument.Open(stream, false))
      {
        WorkbookPart wbPart = doc.WorkbookPart;
        if (wbPart == null || wbPart.Workbook == null)
          throw new InvalidDataException("The file holds no workbook: " + fileName);
        WorkbookProperties props = wbPart.Workbook.WorkbookProperties;
        date1904 = props != null && props.Date1904 != null && props.Date1904.Value;
        List<string> sharedStrings = readSharedStrings(wbPart);
        Sheets sheetList = wbPart.Workbook.Sheets;
        if (sheetList == null)
          return sheets;
        foreach (Sheet sheetEntry in sheetList.Elements<Sheet>())
        {
          SLSheet sheet = new SLSheet(sheetEntry.Name != null ? sheetEntry.Name.Value : "Sheet" + (sheets.Count + 1));
          sheets.Add(sheet);
          if (sheetEntry.Id == null || sheetEntry.Id.Value == null)
            continue;
          // A chart sheet has no cells and is kept as an empty sheet.
          WorksheetPart wsPart = wbPart.GetPartById(sheetEntry.Id.Value) as WorksheetPart;
          if (wsPart != null && wsPart.Worksheet != null)
            readCells(wsPart.Worksheet, sharedStrings, date1904, sheet);
        }
      }
      return sheets;
    }

    private static List<string> readSharedStrings(WorkbookPart wbPart)
    {
      List<string> strings = new List<string>();
      SharedStringTablePart sstPart = wbPart.SharedStringTablePart;
      if (sstPart == null || sstPart.SharedStringTable == null)
        return strings;
      foreach (SharedStringItem item in sstPart.SharedStringTable.Elements<SharedStringItem>())
        strings.Add(richText(item));
      return strings;
    }

    /// <summary>
    /// Text of a shared string item or inline string: its plain text, or its formatted runs joined
    /// (phonetic hints left out).
    /// </summary>
    private static string richText(OpenXmlCompositeElement item)
    {
      Text plain = item.GetFirstChild<Text>();
      if (plain != null)
        return unescape(plain.Text);
      StringBuilder sb = new StringBuilder();
      foreach (Run run in item.Elements<Run>())
        if (run.Text != null)
          sb.Append(run.Text.Text);
      return unescape(sb.ToString());
    }

    /// <summary>
    /// Excel writes characters that XML cannot hold as _xHHHH_.
    /// </summary>
    private static string unescape(string s)
    {
      if (string.IsNullOrEmpty(s) || s.IndexOf("_x", StringComparison.Ordinal) < 0)
        return s ?? string.Empty;
      return s_escapedChar.Replace(s, m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
    }

    private static void readCells(Worksheet worksheet, List<string> sharedStrings, bool date1904, SLSheet sheet)
    {
      SheetData data = worksheet.GetFirstChild<SheetData>();
      if (data == null)
        return;
      int rowIndex = 0;
      foreach (Row row in data.Elements<Row>())
      {
        // Row and cell positions may be left out; they then follow the previous one.
        rowIndex = row.RowIndex != null ? (int)row.RowIndex.Value : rowIndex + 1;
        int colIndex = 0;
        foreach (Cell c in row.Elements<Cell>())
        {
          int r = rowIndex;
          if (c.CellReference != null && c.CellReference.Value != null)
            SLCellReference.Parse(c.CellReference.Value, rowIndex, out r, out colIndex);
          else
            colIndex++;
          if (r < 1 || colIndex < 1)
            continue;
          readCell(c, sharedStrings, date1904, sheet.GetOrAddCell(r, colIndex));
        }
      }
    }

    private static void readCell(Cell c, List<string> sharedStrings, bool date1904, SLCell cell)
    {
      string type = c.DataType != null ? c.DataType.InnerText : "n";
      if (type == "inlineStr")
      {
        if (c.InlineString != null)
          cell.SetText(richText(c.InlineString));
        else if (c.CellValue != null)
          cell.SetText(c.CellValue.Text);
        return;
      }
      if (c.CellValue == null)
        return; /* a cell with only a style */
      string value = c.CellValue.Text ?? string.Empty;
      switch (type)
      {
        case "s":
          int index;
          if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
            && index >= 0 && index < sharedStrings.Count)
            cell.SetText(sharedStrings[index]);
          break;
        case "str":
          cell.SetText(unescape(value));
          break;
        case "b":
          cell.SetBoolean(value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase));
          break;
        case "e":
          cell.SetText(value);
          cell.Kind = SLCellKind.Error;
          break;
        case "d":
          DateTime date;
          if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
            cell.SetDate(date, date1904); /* like any other date */
          else
            cell.SetText(value);
          break;
        default:
          double number;
          if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
          {
            cell.SetNumber(number);
            // Keeps the number's text as the file has it.
            cell.TextValue = value;
          }
          else if (value.Length > 0)
            cell.SetText(value);
          break;
      }
    }
  }

  /// <summary>
  /// A1-style cell references.
  /// </summary>
  internal static class SLCellReference
  {
    internal static string ColumnName(int columnIndex)
    {
      StringBuilder sb = new StringBuilder();
      for (int n = columnIndex; n > 0; n = (n - 1) / 26)
        sb.Insert(0, (char)('A' + (n - 1) % 26));
      return sb.ToString();
    }

    internal static string Reference(int rowIndex, int columnIndex)
    {
      return ColumnName(columnIndex) + rowIndex.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// "AB12" gives row 12, column 28. A reference without a row part keeps the row given in.
    /// </summary>
    internal static void Parse(string reference, int defaultRow, out int rowIndex, out int columnIndex)
    {
      int i = 0;
      int col = 0;
      while (i < reference.Length && char.IsLetter(reference[i]))
      {
        col = col * 26 + (char.ToUpperInvariant(reference[i]) - 'A' + 1);
        i++;
      }
      int row;
      if (!int.TryParse(reference.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out row))
        row = defaultRow;
      rowIndex = row;
      columnIndex = col;
    }
  }
}

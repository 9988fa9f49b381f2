// Replacement for SpreadsheetLight built on DocumentFormat.OpenXml (a stand-in, not the original library):
// writes the in-memory sheets of SLDocument as an .xlsx package.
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
  /// Builds the package: workbook, one worksheet part per sheet, a shared string table and a
  /// stylesheet holding the number formats and fonts the cells use.
  /// </summary>
  internal static class SLXlsxWriter
  {
    private static readonly Regex s_escapeLike = new Regex("_(x[0-9A-Fa-f]{4}_)");

    internal static byte[] Write(List<SLSheet> sheets, int activeSheet, bool date1904)
    {
      using (MemoryStream ms = new MemoryStream())
      {
        using (SpreadsheetDocument doc = SpreadsheetDocument.Create(ms, SpreadsheetDocumentType.Workbook))
        {
          WorkbookPart wbPart = doc.AddWorkbookPart();
          SharedStrings strings = new SharedStrings();
          StyleTable styles = new StyleTable();

          Sheets sheetList = new Sheets();
          for (int i = 0; i < sheets.Count; i++)
          {
            WorksheetPart wsPart = wbPart.AddNewPart<WorksheetPart>();
            wsPart.Worksheet = buildWorksheet(sheets[i], i == activeSheet, strings, styles);
            sheetList.Append(new Sheet()
            {
              Name = sheets[i].Name,
              SheetId = (uint)(i + 1),
              Id = wbPart.GetIdOfPart(wsPart)
            });
          }

          Workbook workbook = new Workbook();
          if (date1904)
            workbook.Append(new WorkbookProperties() { Date1904 = true });
          workbook.Append(new BookViews(new WorkbookView() { ActiveTab = (uint)activeSheet }));
          workbook.Append(sheetList);
          wbPart.Workbook = workbook;

          WorkbookStylesPart stylesPart = wbPart.AddNewPart<WorkbookStylesPart>();
          stylesPart.Stylesheet = styles.Build();
          if (strings.Count > 0)
          {
            SharedStringTablePart sstPart = wbPart.AddNewPart<SharedStringTablePart>();
            sstPart.SharedStringTable = strings.Build();
          }
        }
        return ms.ToArray();
      }
    }

    private static Worksheet buildWorksheet(SLSheet sheet, bool selected, SharedStrings strings, StyleTable styles)
    {
      // Rows in order, each with its cells in column order.
      SortedDictionary<int, SortedDictionary<int, SLCell>> rows = new SortedDictionary<int, SortedDictionary<int, SLCell>>();
      foreach (int rowIndex in sheet.RowStyles.Keys)
        rows[rowIndex] = new SortedDictionary<int, SLCell>();
      int minRow = int.MaxValue, maxRow = 0, minCol = int.MaxValue, maxCol = 0;
      foreach (KeyValuePair<SLCellPoint, SLCell> kv in sheet.Cells)
      {
        SortedDictionary<int, SLCell> row;
        if (!rows.TryGetValue(kv.Key.RowIndex, out row))
          rows[kv.Key.RowIndex] = row = new SortedDictionary<int, SLCell>();
        row[kv.Key.ColumnIndex] = kv.Value;
        minRow = Math.Min(minRow, kv.Key.RowIndex);
        maxRow = Math.Max(maxRow, kv.Key.RowIndex);
        minCol = Math.Min(minCol, kv.Key.ColumnIndex);
        maxCol = Math.Max(maxCol, kv.Key.ColumnIndex);
      }

      SheetData data = new SheetData();
      foreach (KeyValuePair<int, SortedDictionary<int, SLCell>> rowKv in rows)
      {
        Row row = new Row() { RowIndex = (uint)rowKv.Key };
        SLStyle rowStyle;
        sheet.RowStyles.TryGetValue(rowKv.Key, out rowStyle);
        if (rowStyle != null)
        {
          uint rowXf = styles.GetCellFormat(rowStyle, false);
          if (rowXf != 0)
          {
            row.StyleIndex = rowXf;
            row.CustomFormat = true;
          }
        }
        foreach (KeyValuePair<int, SLCell> cellKv in rowKv.Value)
          row.Append(buildCell(rowKv.Key, cellKv.Key, cellKv.Value, rowStyle, strings, styles));
        data.Append(row);
      }

      Worksheet worksheet = new Worksheet();
      worksheet.Append(new SheetDimension()
      {
        Reference = maxRow == 0 ? "A1"
          : SLCellReference.Reference(minRow, minCol) + ":" + SLCellReference.Reference(maxRow, maxCol)
      });
      worksheet.Append(new SheetViews(new SheetView() { TabSelected = selected, WorkbookViewId = 0U }));
      worksheet.Append(new SheetFormatProperties() { DefaultRowHeight = 15D });
      if (sheet.ColumnWidths.Count > 0)
      {
        Columns columns = new Columns();
        foreach (KeyValuePair<int, double> width in sheet.ColumnWidths)
          columns.Append(new Column()
          {
            Min = (uint)width.Key,
            Max = (uint)width.Key,
            Width = width.Value,
            CustomWidth = true,
            BestFit = true
          });
        worksheet.Append(columns);
      }
      worksheet.Append(data);
      return worksheet;
    }

    private static Cell buildCell(int rowIndex, int columnIndex, SLCell cell, SLStyle rowStyle, SharedStrings strings, StyleTable styles)
    {
      Cell c = new Cell() { CellReference = SLCellReference.Reference(rowIndex, columnIndex) };
      uint xf = styles.GetCellFormat(SLStyle.Merge(rowStyle, cell.Style), cell.IsDate && cell.Kind == SLCellKind.Number);
      if (xf != 0)
        c.StyleIndex = xf;
      switch (cell.Kind)
      {
        case SLCellKind.Number:
          c.CellValue = new CellValue(cell.NumberValue.ToString("R", CultureInfo.InvariantCulture));
          break;
        case SLCellKind.Text:
          c.DataType = CellValues.SharedString;
          c.CellValue = new CellValue(strings.Index(cell.TextValue).ToString(CultureInfo.InvariantCulture));
          break;
        case SLCellKind.Boolean:
          c.DataType = CellValues.Boolean;
          c.CellValue = new CellValue(cell.BoolValue ? "1" : "0");
          break;
        case SLCellKind.Error:
          c.DataType = CellValues.Error;
          c.CellValue = new CellValue(cell.TextValue);
          break;
      }
      return c;
    }

    /// <summary>
    /// Characters XML cannot hold become _xHHHH_, and text that already looks like such an escape
    /// gets its underscore escaped (_x005F_), so a reader gets the text back unchanged.
    /// </summary>
    private static string escape(string s)
    {
      if (s.IndexOf("_x", StringComparison.Ordinal) >= 0)
        s = s_escapeLike.Replace(s, "_x005F_$1");
      StringBuilder sb = null;
      for (int i = 0; i < s.Length; i++)
      {
        char c = s[i];
        bool bad = (c < 0x20 && c != '\t' && c != '\n' && c != '\r') || c == '\uFFFE' || c == '\uFFFF'
          || (char.IsSurrogate(c) && !(char.IsHighSurrogate(c) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]))
              && !(char.IsLowSurrogate(c) && i > 0 && char.IsHighSurrogate(s[i - 1])));
        if (bad && sb == null)
          sb = new StringBuilder(s.Substring(0, i));
        if (bad)
          sb.Append("_x").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture)).Append('_');
        else if (sb != null)
          sb.Append(c);
      }
      return sb == null ? s : sb.ToString();
    }

    /// <summary>The workbook's shared string table: each distinct text once.</summary>
    private class SharedStrings
    {
      private readonly Dictionary<string, int> m_index = new Dictionary<string, int>(StringComparer.Ordinal);
      private readonly List<string> m_strings = new List<string>();
      private int m_uses;

      internal int Count
      {
        get { return m_strings.Count; }
      }

      internal int Index(string text)
      {
        m_uses++;
        int index;
        if (!m_index.TryGetValue(text, out index))
        {
          index = m_strings.Count;
          m_strings.Add(text);
          m_index.Add(text, index);
        }
        return index;
      }

      internal SharedStringTable Build()
      {
        SharedStringTable table = new SharedStringTable() { Count = (uint)m_uses, UniqueCount = (uint)m_strings.Count };
        foreach (string s in m_strings)
        {
          Text t = new Text(escape(s));
          if (s.Length > 0 && (char.IsWhiteSpace(s[0]) || char.IsWhiteSpace(s[s.Length - 1])))
            t.Space = SpaceProcessingModeValues.Preserve;
          table.Append(new SharedStringItem(t));
        }
        return table;
      }
    }

    /// <summary>
    /// The cell formats (xf) in use: index 0 is the default; each other one pairs a number format
    /// with the regular or bold font. Custom format codes get ids from 164 on.
    /// </summary>
    private class StyleTable
    {
      private const uint cFirstCustomFormatId = 164;
      private const uint cShortDateFormatId = 14;

      private readonly List<string> m_formatCodes = new List<string>();
      private readonly Dictionary<string, uint> m_formatIds = new Dictionary<string, uint>(StringComparer.Ordinal);
      private readonly List<KeyValuePair<uint, uint>> m_cellFormats = new List<KeyValuePair<uint, uint>>();
      private readonly Dictionary<KeyValuePair<uint, uint>, uint> m_cellFormatIndex = new Dictionary<KeyValuePair<uint, uint>, uint>();

      internal StyleTable()
      {
        GetCellFormat(null, false);
      }

      /// <summary>
      /// The xf index for a style; a date without a format of its own gets the built-in short date.
      /// </summary>
      internal uint GetCellFormat(SLStyle style, bool isDate)
      {
        string code = style == null ? null : style.FormatCode;
        uint numFmtId;
        if (string.IsNullOrEmpty(code) || code.Equals("General", StringComparison.OrdinalIgnoreCase))
          numFmtId = isDate ? cShortDateFormatId : 0;
        else if (!m_formatIds.TryGetValue(code, out numFmtId))
        {
          numFmtId = cFirstCustomFormatId + (uint)m_formatCodes.Count;
          m_formatCodes.Add(code);
          m_formatIds.Add(code, numFmtId);
        }
        uint fontId = style != null && style.Bold == true ? 1U : 0U;
        KeyValuePair<uint, uint> key = new KeyValuePair<uint, uint>(numFmtId, fontId);
        uint index;
        if (!m_cellFormatIndex.TryGetValue(key, out index))
        {
          index = (uint)m_cellFormats.Count;
          m_cellFormats.Add(key);
          m_cellFormatIndex.Add(key, index);
        }
        return index;
      }

      internal Stylesheet Build()
      {
        Stylesheet sheet = new Stylesheet();
        if (m_formatCodes.Count > 0)
        {
          NumberingFormats formats = new NumberingFormats() { Count = (uint)m_formatCodes.Count };
          for (int i = 0; i < m_formatCodes.Count; i++)
            formats.Append(new NumberingFormat()
            {
              NumberFormatId = cFirstCustomFormatId + (uint)i,
              FormatCode = m_formatCodes[i]
            });
          sheet.Append(formats);
        }
        // Only two fonts are written, a regular and a bold Calibri 11, so a cell can differ from
        // the default only by being bold. SpreadsheetLight's own styles can also set a font's
        // name, size, colour and more.
        sheet.Append(new Fonts(font(false), font(true)) { Count = 2U });
        // The fills and the single border here are only the fixed entries that every cell format
        // points to. No style in this stub can add a fill or a border, unlike SpreadsheetLight,
        // whose styles carry Fill and Border settings that get their own entries.
        sheet.Append(new Fills(
          new Fill(new PatternFill() { PatternType = PatternValues.None }),
          new Fill(new PatternFill() { PatternType = PatternValues.Gray125 })) { Count = 2U });
        sheet.Append(new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(),
          new BottomBorder(), new DiagonalBorder())) { Count = 1U });
        sheet.Append(new CellStyleFormats(new CellFormat()
        {
          NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U
        }) { Count = 1U });
        CellFormats cellFormats = new CellFormats() { Count = (uint)m_cellFormats.Count };
        foreach (KeyValuePair<uint, uint> f in m_cellFormats)
        {
          CellFormat xf = new CellFormat()
          {
            NumberFormatId = f.Key, FontId = f.Value, FillId = 0U, BorderId = 0U, FormatId = 0U
          };
          if (f.Key != 0)
            xf.ApplyNumberFormat = true;
          if (f.Value != 0)
            xf.ApplyFont = true;
          cellFormats.Append(xf);
        }
        sheet.Append(cellFormats);
        sheet.Append(new CellStyles(new CellStyle() { Name = "Normal", FormatId = 0U, BuiltinId = 0U }) { Count = 1U });
        return sheet;
      }

      private static Font font(bool bold)
      {
        Font f = new Font();
        if (bold)
          f.Append(new Bold());
        f.Append(new FontSize() { Val = 11D });
        f.Append(new FontName() { Val = "Calibri" });
        f.Append(new FontFamilyNumbering() { Val = 2 });
        return f;
      }
    }
  }
}

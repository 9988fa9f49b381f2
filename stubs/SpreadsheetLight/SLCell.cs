// Replacement for SpreadsheetLight built on DocumentFormat.OpenXml (a stand-in, not the original library):
// the cell position and cell content types behind SLDocument.GetCells.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SpreadsheetLight
{
  /// <summary>
  /// A 1-based cell position (row, column).
  /// </summary>
  public struct SLCellPoint : IEquatable<SLCellPoint>
  {
    public int RowIndex;
    public int ColumnIndex;

    public SLCellPoint(int rowIndex, int columnIndex)
    {
      RowIndex = rowIndex;
      ColumnIndex = columnIndex;
    }

    public bool Equals(SLCellPoint other)
    {
      return RowIndex == other.RowIndex && ColumnIndex == other.ColumnIndex;
    }

    public override bool Equals(object obj)
    {
      return obj is SLCellPoint && Equals((SLCellPoint)obj);
    }

    public override int GetHashCode()
    {
      return (RowIndex * 16411) ^ ColumnIndex;
    }
  }

  internal enum SLCellKind
  {
    Empty,
    Number,
    Text,
    Boolean,
    Error
  }

  /// <summary>
  /// One cell of a worksheet: its value (number, text, boolean or error text) and its own style.
  /// Numbers keep the text they were read or written as, which GetCellValueAsString returns.
  /// </summary>
  public class SLCell
  {
    internal SLCellKind Kind = SLCellKind.Empty;
    internal double NumberValue;
    internal string TextValue = string.Empty;
    internal bool BoolValue;
    /// <summary>A date written as an OLE serial number: shown with a date format when it has none of its own.</summary>
    internal bool IsDate;
    internal SLStyle Style;

    internal void SetNumber(double value)
    {
      Kind = SLCellKind.Number;
      NumberValue = value;
      TextValue = value.ToString("R", CultureInfo.InvariantCulture);
      BoolValue = false;
      IsDate = false;
    }

    /// <summary>
    /// Stores the date as the OLE serial number of the workbook's date system: the 1904 system
    /// counts days from 1904-01-01, which is serial 1462 in the 1900 system.
    /// </summary>
    internal void SetDate(DateTime value, bool date1904)
    {
      SetNumber(date1904 ? value.ToOADate() - 1462 : value.ToOADate());
      IsDate = true;
    }

    /// <summary>The number read as an OLE serial date of the workbook's date system.</summary>
    internal DateTime GetDate(bool date1904)
    {
      return DateTime.FromOADate(date1904 ? NumberValue + 1462 : NumberValue);
    }

    internal void SetText(string value)
    {
      Kind = SLCellKind.Text;
      NumberValue = 0;
      TextValue = value ?? string.Empty;
      BoolValue = false;
      IsDate = false;
    }

    internal void SetBoolean(bool value)
    {
      Kind = SLCellKind.Boolean;
      NumberValue = 0;
      TextValue = value ? "TRUE" : "FALSE";
      BoolValue = value;
      IsDate = false;
    }
  }

  /// <summary>
  /// One worksheet held in memory: cells, row styles and column widths, all 1-based.
  /// </summary>
  internal class SLSheet
  {
    internal string Name;
    internal readonly Dictionary<SLCellPoint, SLCell> Cells = new Dictionary<SLCellPoint, SLCell>();
    internal readonly Dictionary<int, SLStyle> RowStyles = new Dictionary<int, SLStyle>();
    internal readonly SortedDictionary<int, double> ColumnWidths = new SortedDictionary<int, double>();

    internal SLSheet(string name)
    {
      Name = name;
    }

    internal SLCell GetCell(int row, int col)
    {
      SLCell cell;
      Cells.TryGetValue(new SLCellPoint(row, col), out cell);
      return cell;
    }

    internal SLCell GetOrAddCell(int row, int col)
    {
      SLCellPoint pt = new SLCellPoint(row, col);
      SLCell cell;
      if (!Cells.TryGetValue(pt, out cell))
      {
        cell = new SLCell();
        Cells.Add(pt, cell);
      }
      return cell;
    }
  }
}

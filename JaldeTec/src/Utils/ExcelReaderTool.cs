/*
 * Reads an Excel workbook through SpreadsheetLight for the sheet-reader interface. It takes
 * 0-based row and column indices and shifts them to the library's 1-based ones. OpenFile loads the
 * workbook, WorksheetNames lists its sheets, and Prepare selects one and estimates its used area;
 * RowsCount and ColumnsCount are meaningful only after Prepare. The estimate scans rows first
 * across a fixed column bound, then columns over the rows just found, and each scan stops at a run
 * of empty lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CashFlowPlanner.Utils;
using SpreadsheetLight;

namespace JaldeTec.Utils
{
  public class ExcelReaderTool : ExcelToolBase, CashFlowPlanner.Utils.ISheetReader
  {
    private int m_nonEmptyRowsCount;
    private int m_nonEmptyColsCount;
    private List<string> m_worksheetNames = new List<string>();

    public void OpenFile(string sFileName)
    {
      slWorkbook = new SLDocument(sFileName);
      m_worksheetNames.Clear();
    }

    protected string getCellAsString(int iRow, int iCol)
    {
      if (iCol < 1) // columns should be inited with 1-based numbers
        return string.Empty; /*considers as empty cell*/
      return slWorkbook.GetCellValueAsString(iRow, iCol);
    }

    protected double getCellAsDouble(int iRow, int iCol)
    {
      return  slWorkbook.GetCellValueAsDouble(iRow, iCol);
    }

    protected DateTime getCellAsDate(int iRow, int iCol)
    {
      return slWorkbook.GetCellValueAsDateTime(iRow, iCol);
    }

    public void Prepare(int sheetIndex)
    {
      slWorkbook.SelectWorksheet(WorksheetNames[sheetIndex]);
      // The row bound starts as the library's cell count, capped at 1000, and the column bound is
      // fixed at 12. Both are only search limits, which the scans below shrink.
      m_nonEmptyRowsCount = Math.Min(slWorkbook.GetCells().Count, 1000);
      m_nonEmptyColsCount = 12;
      if (m_nonEmptyRowsCount == 0)
        return; /*considers as empty sheet*/
      if (m_nonEmptyColsCount == 0)
        return;/*considers as empty sheet*/

      // Order matters: findMaxNonEmptyCol checks only the rows that findMaxNonEmptyRow kept.
      findMaxNonEmptyRow();
      findMaxNonEmptyCol();
    }

    private void findMaxNonEmptyRow()
    {
      int cNonEmptyRowDistForStop = 5;
      int nEmptyRowDist = 0;
      int nonEmptyRow = 1;
      // Example: rows 1 to 3 are filled and row 4 onward is empty. At row 8 the gap reaches 5, the
      // loop stops and the count becomes 3. With no filled row the count stays 1.
      for (int iRow = 1; iRow <= m_nonEmptyRowsCount; iRow++)
        if (isNotEmptyRow(iRow))
        {
          nEmptyRowDist = 0;
          nonEmptyRow = iRow;
        }
        else
          if (++nEmptyRowDist >= cNonEmptyRowDistForStop) // if too long "hole" between not empty rows - considering not empty rows limits by this position and exit
          {
            break;
          }
      m_nonEmptyRowsCount = nonEmptyRow;
    }

    private void findMaxNonEmptyCol()
    {
      // A smaller gap than for rows: two empty columns in a row end the scan.
      int cNonEmptyColDistForStop = 2;
      int nEmptyColDist = 0;
      int nonEmptyCol = 1;
      for (int iCol = 1; iCol <= m_nonEmptyColsCount; iCol++)
        if (isNotEmptyCol(iCol))
        {
          nEmptyColDist = 0;
          nonEmptyCol = iCol;
        }
        else
          if (++nEmptyColDist >= cNonEmptyColDistForStop) // if too long "hole" between not empty columns - considering not empty columns limits by this position and exit
          {
            break;
          }
      m_nonEmptyColsCount = nonEmptyCol;
    }

    private bool isNotEmptyRow(int iRow)
    {
      int iCol = 1;
      // Stops at the first non-empty cell; the row counts as non-empty only if that happens within
      // the column bound.
      for (; iCol <= m_nonEmptyColsCount && getCellAsString(iRow, iCol) == ""; iCol++);
      return iCol <= m_nonEmptyColsCount;
    }

    private bool isNotEmptyCol(int iCol)
    {
      int iRow = 1;
      for (; iRow <= m_nonEmptyRowsCount && getCellAsString(iRow, iCol) == ""; iRow++);
      return iRow <= m_nonEmptyRowsCount;
    }

    public string GetWorksheetLabel(string defaultLabel)
    {
      return defaultLabel;
    }

    public IList<string> WorksheetNames
    {
      get 
      {
        return slWorkbook.GetWorksheetNames();
      }
    }

    public int DefaultSheetIndex
    {
      get
      {
        return 0;
      }
    }

    public string GetCellAsString(int iRow, int iCol)
    {
      // A negative column becomes 0 here and reads as empty, as in the CSV reader.
      return getCellAsString(iRow + 1, iCol + 1);
    }

    public double GetCellAsDouble(int iRow, int iCol)
    {
      return getCellAsDouble(iRow + 1, iCol + 1);
    }

    public DateTime GetCellAsDate(int iRow, int iCol)
    {
      return getCellAsDate(iRow + 1, iCol + 1);
    }

    public int RowsCount
    {
      get
      {
        return m_nonEmptyRowsCount;
      }
    }

    public int ColumnsCount
    {
      get
      {
        return m_nonEmptyColsCount;
      }
    }
  }
}

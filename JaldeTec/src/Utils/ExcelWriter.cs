/*
 * Exports a cash-flow plan to a spreadsheet file through SpreadsheetLight. Write runs
 * WriteFromPlan, which fills the active account's events sheet and then the recurrent items sheet,
 * and then SaveAs selects the first sheet and saves the file. Column headers are taken from the
 * events and recurrent grids' header texts, so a form is created when the caller passes none. An
 * event that belongs to a recurrent item refers to it by its 1-based position in the plan's
 * recurrent list, which matches the ID column of the second sheet.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using CashFlowPlanner;
using CashFlowPlanner.Utils;
using CashFlowPlanner.Model;
using SpreadsheetLight;

using JaldeTec.Forms;

namespace JaldeTec.Utils
{
  /// <summary>
  /// Builds a workbook with an events sheet and a recurrent-items sheet; WriteFromPlan must be
  /// called once per instance, since sheet naming depends on m_sheetIndex.
  /// </summary>
  public class ExcelWriter : ExcelToolBase
  {
    /// <summary>
    /// Counts the sheets started so far; 0 means the next sheet takes over the workbook's default
    /// sheet.
    /// </summary>
    private int m_sheetIndex = 0;

    public ExcelWriter()
    {
      slWorkbook = new SLDocument();
    }

    private void nextSheet(string i_sSheetName)
    {
      // A new SLDocument already holds one default sheet, so the first sheet renames it instead of
      // adding another.
      if (m_sheetIndex == 0)
        slWorkbook.RenameWorksheet(slWorkbook.GetCurrentWorksheetName(), i_sSheetName);
      else
        slWorkbook.AddWorksheet(i_sSheetName);
      // Counted after each sheet, so only the first call renames and every later one adds a sheet.
      ++m_sheetIndex;
    }

    /// <summary>
    /// The three overloads keep each value's type, so amounts stay numbers and dates stay dates
    /// instead of being written as text.
    /// </summary>
    private void setCellValue(int iRow, int iCol, string text)
    {
      slWorkbook.SetCellValue(iRow, iCol, text);
    }

    private void setCellValue(int iRow, int iCol, double num)
    {
      slWorkbook.SetCellValue(iRow, iCol, num);
    }

    private void setCellValue(int iRow, int iCol, DateTime date)
    {
      slWorkbook.SetCellValue(iRow, iCol, date);
      // Setting the Date Time format
      SLStyle dateStyle = slWorkbook.CreateStyle();
      // Dates are shown with the short date pattern of the culture that writes the file.
      dateStyle.FormatCode = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
      slWorkbook.SetCellStyle(iRow, iCol, dateStyle);
    }

    /// <summary>
    /// Auto-fits columns 1 through colCount of the currently selected sheet to their content.
    /// </summary>
    private void endSheet(int colCount)
    {
      for (int iCol = 1; iCol <= colCount; iCol++)
        slWorkbook.AutoFitColumn(iCol);
    }

    private void writeEvents(CFAccount i_acc, string i_sSheetName, IList<CFRecurrent> recurrents, TabEventsForm evForm)
    {
      nextSheet(i_sSheetName);
      // Sheet coordinates are 1-based. Row 1 holds the headers, and data starts at row 2.
      int iRow = 1;
      int iCol = 1;
      DataGridViewColumnCollection cc = evForm.EventsGrid.Columns;
      setCellValue(iRow, iCol++, cc["Date"].HeaderText);
      setCellValue(iRow, iCol++, cc["IncExp"].HeaderText);
      setCellValue(iRow, iCol++, cc["EventType"].HeaderText);
      setCellValue(iRow, iCol++, cc["Description"].HeaderText);
      setCellValue(iRow, iCol++, cc["Tags"].HeaderText);
      setCellValue(iRow, iCol++, cc["Recurrent"].HeaderText);
      setCellValue(iRow, iCol++, cc["Amount"].HeaderText);
      setCellValue(iRow, iCol++, cc["Balance"].HeaderText);
      SLStyle theHeaderStyle = slWorkbook.CreateStyle();
      theHeaderStyle.SetFontBold(true);
      // The bold style is applied to the whole header row, not to each cell.
      slWorkbook.SetRowStyle(iRow, theHeaderStyle);
      iRow++;
      for (int i = 0; i < i_acc.Events.Count; i++)
      {
        CFEvent item = i_acc.Events[i];
        iCol = 1;
        setCellValue(iRow, iCol++, item.Date);
        setCellValue(iRow, iCol++, item.DirectionName);
        setCellValue(iRow, iCol++, item.EventTypeName);
        setCellValue(iRow, iCol++, item.Description);
        setCellValue(iRow, iCol++, item.TagsStr);
        // The column holds IndexOf + 1. If the item is missing from the list, IndexOf gives -1 and
        // the cell gets 0. A non-recurrent event leaves the cell empty but still advances iCol, so
        // Amount stays in column 7.
        if (item.IsRecurrent)
          setCellValue(iRow, iCol++, recurrents.IndexOf(item.Recurrent as CashFlowPlanner.Model.CFRecurrent) + 1);
        else
          iCol++;
        // Amount and balance are written as doubles so the spreadsheet can calculate with them.
        setCellValue(iRow, iCol++, item.AmountDouble);
        setCellValue(iRow, iCol++, item.BalanceDouble);
        ++iRow;
      }
      // Only the first 7 of the 8 columns are auto-fitted.
      endSheet(7);
    }

    private void writeRecurrents(IList<CFRecurrent> recurrents, string i_sSheetName, TabRecurrentForm recForm)
    {
      nextSheet(i_sSheetName);
      int iRow = 1;
      int iCol = 1;
      DataGridViewColumnCollection cc = recForm.RecurrentGrid.Columns;
      // The ID header uses the resource constant itself, not a grid header text.
      setCellValue(iRow, iCol++, CultResources.STR_ID);
      setCellValue(iRow, iCol++, cc["RecDirection"].HeaderText);
      setCellValue(iRow, iCol++, cc["RecEventType"].HeaderText);
      setCellValue(iRow, iCol++, cc["RecDescription"].HeaderText);
      setCellValue(iRow, iCol++, cc["RecTags"].HeaderText);
      setCellValue(iRow, iCol++, cc["RecAmount"].HeaderText);
      setCellValue(iRow, iCol++, cc["FirstDate"].HeaderText);
      setCellValue(iRow, iCol++, cc["UntilDate"].HeaderText);
      setCellValue(iRow, iCol++, cc["Period"].HeaderText);
      setCellValue(iRow, iCol++, cc["EventsCount"].HeaderText);
      SLStyle theHeaderStyle = slWorkbook.CreateStyle();
      theHeaderStyle.SetFontBold(true);
      slWorkbook.SetRowStyle(iRow, theHeaderStyle);
      iRow++;
      for (int i = 0; i < recurrents.Count; i++)
      {
        CFRecurrent item = recurrents[i];
        iCol = 1;
        // IDs are written as text, 1-based, in list order.
        setCellValue(iRow, iCol++, (i + 1).ToString());
        setCellValue(iRow, iCol++, item.DirectionName);
        setCellValue(iRow, iCol++, item.EventTypeName);
        setCellValue(iRow, iCol++, item.Description);
        setCellValue(iRow, iCol++, item.TagsStr);
        setCellValue(iRow, iCol++, item.AmountDouble);
        // Both dates use the DateTime overload, so they get the short date style.
        setCellValue(iRow, iCol++, item.FirstDate);
        setCellValue(iRow, iCol++, item.UntilDate);
        setCellValue(iRow, iCol++, item.PeriodName);
        // The count is written as text, like the ID column.
        setCellValue(iRow, iCol++, item.EventsCount.ToString());
        ++iRow;
      }
      // Only the first 9 of the 10 columns are auto-fitted.
      endSheet(9);
    }

    public void WriteFromPlan(CashFlowPlan i_plan, TabEventsForm evForm = null, TabRecurrentForm recForm = null)
    {
      // Forms made here only for their header texts are disposed after.
      using (TabEventsForm madeEvForm = evForm == null ? new TabEventsForm(null) : null)
      using (TabRecurrentForm madeRecForm = recForm == null ? new TabRecurrentForm(null) : null)
      {
        // Events are written first, so they take the renamed default sheet and stay first. The
        // same recurrent list is given to both writers, so event references match the IDs.
        writeEvents(i_plan.ActiveAccount, CultResources.STR_WorksheetEvents, i_plan.RecurrentEvents, evForm ?? madeEvForm);
        writeRecurrents(i_plan.RecurrentEvents, CultResources.STR_WorksheetRecurrent, recForm ?? madeRecForm);
      }
    }

    public void SaveAs(string i_sFileName)
    {
      // selecting the first sheet
      slWorkbook.SelectWorksheet(slWorkbook.GetWorksheetNames()[0]);
      slWorkbook.SaveAs(i_sFileName);
    }

    /// <summary>
    /// Builds and saves in one step. Pass existing forms to reuse their header texts instead of
    /// creating new ones.
    /// </summary>
    public void Write(CashFlowPlan i_plan, string i_sFileName, TabEventsForm evForm = null, TabRecurrentForm recForm = null)
    {
      WriteFromPlan(i_plan, evForm, recForm);
      SaveAs(i_sFileName);
    }

  }
}

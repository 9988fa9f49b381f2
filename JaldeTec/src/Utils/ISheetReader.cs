/*
 * Declares how a worksheet is read for ISheetParser.ImportSheet: open a file, choose a sheet by
 * index, then read cells by row and column as text, numbers or dates.
 */
using System;
using System.Collections.Generic;
using CashFlowPlanner.Model;

namespace JaldeTec.Utils
{
    public interface ISheetReader
    {
        void OpenFile(string sFileName);

        string GetWorksheetLabel(string defaultLabel);
        IList<string> WorksheetNames { get; }
        int DefaultSheetIndex { get; }

        void Prepare(int sheetIndex);

        int RowsCount { get; }
        int ColumnsCount { get; }
        string GetCellAsString(int iRow, int iCol);
        double GetCellAsDouble(int iRow, int iCol);
        DateTime GetCellAsDate(int iRow, int iCol);
    }
}

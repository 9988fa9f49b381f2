using System;
using System.Collections.Generic;
using CashFlowPlanner.Model;

namespace JaldeTec.Utils
{
    public delegate void ParseCellError(int row, int col, string msg);

    public interface ISheetParser
    {
        event ParseCellError OnParseCellError;

        /// <summary>
        /// A null format means the cell is read through the reader's typed double or DateTime
        /// accessor rather than parsed from text.
        /// </summary>
        int ImportSheet(ISheetReader sheetReader, IDictionary<string, string> eventPropToColumnMap, int startRow, int endRow,           // Start/End row to parse (zero based)
            System.Globalization.DateTimeFormatInfo dateFormat, // Null if date stored as DateTime
            System.Globalization.NumberFormatInfo numberFormat, // Null if number stored as double
            CashFlowPlan destinationPlan, CFAccount destinationAccount);
    }
}

/*
 * Imports a row range of a sheet into a plan account, using a property-to-column map and date and
 * number formats, and reports bad cells through an event.
 */
using System.Collections.Generic;
using System.Globalization;

using CashFlowPlanner.Model;

namespace CashFlowPlanner.Utils
{
    public interface ISheetParser
    {
        event ParseCellError OnParseCellError;

        int ImportSheet(ISheetReader sheetReader,
            IDictionary<string, string> eventPropToColumnMap,
            int startRow, int endRow,
            DateTimeFormatInfo dateFormat,
            NumberFormatInfo numberFormat,
            CashFlowPlan destinationPlan,
            CFAccount destinationAccount);
    }
}

/*
 * Imports rows of a spreadsheet as cash-flow events into one account of a plan. ImportSheet stores
 * its arguments in fields, then walks the clamped row range and calls importRow for each row.
 * importRow reads the date, amount, action, description, tags and event type cells, builds either
 * an event or a balance adjuster, and adds it to the account. A row that fails throws
 * SheetParserException with its row and column, which ImportSheet passes to OnParseCellError
 * before moving on to the next row. The return value counts only the rows that were added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using System.Globalization;

namespace JaldeTec.Utils
{
    public class SheetParser : ISheetParser
    {
        /// <summary>
        /// These fields hold the arguments of the current ImportSheet call, so importRow and the
        /// column helpers can read them; they must be set before any row is imported.
        /// </summary>
        private ISheetReader m_sheetReader;
        private IDictionary<string, string> m_eventPropToColumnMap;
        private DateTimeFormatInfo m_dateFormat;
        private NumberFormatInfo m_numberFormat;
        private CashFlowPlan m_destinationPlan;
        private CFAccount m_destinationAccount;
        
        public event ParseCellError OnParseCellError;
 
        public int ImportSheet(ISheetReader sheetReader, IDictionary<string, string> eventPropToColumnMap, int startRow, int endRow,
            DateTimeFormatInfo dateFormat, NumberFormatInfo numberFormat, CashFlowPlan destinationPlan, CFAccount destinationAccount)
        {
            m_sheetReader = sheetReader;
            m_eventPropToColumnMap = eventPropToColumnMap;
            m_dateFormat = dateFormat;
            m_numberFormat = numberFormat;
            m_destinationPlan = destinationPlan;
            m_destinationAccount = destinationAccount;
            // Rows are zero-based and endRow is exclusive, and both ends are clamped to the sheet:
            // startRow -3 and endRow 500 on a sheet whose RowsCount is 120 read rows 0 to 119.
            startRow = Math.Max(startRow, 0);
            endRow = Math.Min(endRow, sheetReader.RowsCount);
            int recordsImported = 0;
            for (int iRow = startRow; iRow < endRow; iRow++)
            {
                try
                {
                    importRow(iRow);
                    recordsImported += 1;
                }
                catch (SheetParserException ex)
                {
                    // Only SheetParserException is caught, so a bad row is reported and skipped,
                    // while any other exception leaves ImportSheet.
                    if (OnParseCellError != null)
                    {
                        OnParseCellError(ex.Row, ex.Col, ex.Message);
                    }
                }
            }
            return recordsImported;
        }
        
        /// <summary>
        /// Turns the column letter in the map into a zero-based index: "C" gives 67 - 65 = 2. Only
        /// the first character is read, and an unmapped property gives -1.
        /// </summary>
        private int columnIndexFor(string propName)
        {
            if (!m_eventPropToColumnMap.ContainsKey(propName))
            {
                return -1;
            }
            string column = m_eventPropToColumnMap[propName];
            return column[0] - 65;
        }

        private string columnValueFor(int iRow, int iCol)
        {
            // An unmapped column reads as empty text, so optional columns such as Action,
            // Description and Tags may be left out of the map.
            if (iCol < 0)
            {
                return "";
            }
            return m_sheetReader.GetCellAsString(iRow, iCol);
        }
        
        private void importRow(int iRow)
        {
            int iDate = columnIndexFor("Date");
            int iEvtType = columnIndexFor("EventType");
            int iAmount = columnIndexFor("Amount");
            int iAction = columnIndexFor("Action");
            int iDescr = columnIndexFor("Description");
            int iTags = columnIndexFor("Tags");
            DateTime evDate;
            // The date is first read the configured way: as a typed date cell when no date format
            // is given, or as text parsed with the format when one is. If that fails, the other
            // way is tried. The row is rejected only if both fail, and the error message joins
            // both messages.
            try
            {
                if (m_dateFormat == null)
                {
                    evDate = m_sheetReader.GetCellAsDate(iRow, iDate);    
                }
                else
                {
                    string strDate = m_sheetReader.GetCellAsString(iRow, iDate);
                    evDate = DateTime.Parse(strDate, m_dateFormat);
                }
            }
            catch (Exception ex)
            {
                string msg = "Cannot parse Date: " + ex.Message;
                try
                {
                    if (m_dateFormat == null)
                    {
                        string strDate = m_sheetReader.GetCellAsString(iRow, iDate);
                        evDate = DateTime.Parse(strDate);
                    }
                    else
                    {
                        evDate = m_sheetReader.GetCellAsDate(iRow, iDate);
                    }
                }
                catch (Exception ex2)
                {
                    msg += ", " + ex2.Message;
                    throw new SheetParserException(msg, iRow, iDate);
                }
            }

            double amount;
            // The amount follows the same two-way scheme as the date, with the number format in
            // place of the date format.
            try
            {
                if (m_numberFormat == null)
                {
                    amount = m_sheetReader.GetCellAsDouble(iRow, iAmount);
                }
                else
                {
                    string sAmt = m_sheetReader.GetCellAsString(iRow, iAmount);
                    amount = double.Parse(sAmt, m_numberFormat);
                }
            }
            catch (Exception ex)
            {
                string msg = "Cannot parse Amount: " + ex.Message;
                try
                {
                    if (m_numberFormat == null)
                    {
                        string sAmt = m_sheetReader.GetCellAsString(iRow, iAmount);
                        amount = double.Parse(sAmt);
                    }
                    else
                    {
                        amount = m_sheetReader.GetCellAsDouble(iRow, iAmount);
                    }
                }
                catch (Exception ex2)
                {
                    msg += ", " + ex2.Message;
                    throw new SheetParserException(msg, iRow, iAmount);
                }
            }
            
            // A date equal to DateUtil.EmptyDate is rejected even when parsing succeeded. A zero
            // amount is rejected, so every row that passes has a nonzero sign for the direction
            // fallback below.
            if (evDate == DateUtil.EmptyDate) throw new SheetParserException("Cannot parse Date", iRow, iDate);
            if (amount == 0.0) throw new SheetParserException("Amount cannot be empty or zero", iRow, iAmount);

            string action = columnValueFor(iRow, iAction);
            string descr = columnValueFor(iRow, iDescr);
            string tags = columnValueFor(iRow, iTags);

            CFEvent evt;
            // The adjustment label is matched in both the current culture and the invariant
            // culture, so either language in the Action column makes a balance adjuster.
            if (action == CultResources.STR_Adjustment || 
                action == CultResources.ResourceManager.GetString("STR_Adjustment", System.Globalization.CultureInfo.InvariantCulture))
            {
                evt = new CFBalanceAdjuster();
            }
            else
            {
                evt = new CFEvent();
            }
            evt.Date = evDate;
            evt.AmountDouble = amount;
            // Direction comes from the action text when it names income or expense, in English or
            // in the current culture. Otherwise the sign decides: a blank action with amount -50
            // makes an expense, and one with 50 makes an income.
            if (action == "Income" || action == "Debit" || action == CultResources.STR_Income) 
            {
                evt.Direction = CFDirection.Income;
            }
            else if (action == "Expense" || action == "Credit" || action == CultResources.STR_Expense)
            {
                evt.Direction = CFDirection.Expense;
            }
            else
            {
                if (amount > 0)
                {
                    evt.Direction = CFDirection.Income;
                }
                else
                {
                    evt.Direction = CFDirection.Expense;
                }
            }

            string evType = columnValueFor(iRow, iEvtType);
            // A blank type falls back to the account's unknown type for the direction. If that is
            // blank too, the row fails at the event-type column, which is -1 when that column is
            // unmapped.
            if (evType == "")
            {
                evType = (string)m_destinationAccount.SpecialTypes.GetUnknownType(evt.Direction);
            }
            if (evType == "")
            {
                throw new SheetParserException("Event type cannot be empty", iRow, iEvtType);
            }
            evt.EventType = m_destinationPlan.TypeList.GetOrCreateType(evt.Direction, evType);
            evt.Description = descr;
            evt.TagsStr = tags;
            // The tags are added to the plan's tag set, and the event is added to the account
            // last, after every check has passed.
            m_destinationPlan.AllTags.AddTags(evt.Tags);

            m_destinationAccount.AddEvent(evt, false);
        }

   }

    public class SheetParserException : Exception
    {
        private int m_row, m_col;

        /// <summary>
        /// Row and Col are the zero-based sheet indices of the failing cell, passed on to
        /// OnParseCellError.
        /// </summary>
        public SheetParserException(string msg, int row, int col) : base(msg)
        {
            m_row = row;
            m_col = col;
        }

        public int Row { get { return m_row; } }
        public int Col { get { return m_col; } }
    }
    
    public class Helper
    {

    }

}

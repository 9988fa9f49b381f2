/*
 * Imports spreadsheet rows as cash-flow events into one account of a plan. ImportSheet stores the
 * reader, column map, optional date and number formats and destinations in fields, then runs
 * importRow over the clamped row range. importRow and the parse helpers read those fields, so the
 * fields must be set first and are shared by every row of one call. Each row becomes a CFEvent, or
 * a CFBalanceAdjuster for adjustment actions, whose direction, type and tags are resolved against
 * the plan before it is added to the account. Rows failing with SheetParserException are reported
 * through OnParseCellError and skipped; any other exception ends the import.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CashFlowPlanner.Model;
using System.Globalization;

namespace CashFlowPlanner.Utils
{
    public class SheetParser : ISheetParser
    {
        private ISheetReader m_sheetReader;

        private IDictionary<String, String> m_eventPropToColumnMap;

        private DateTimeFormatInfo m_dateFormat;
        private NumberFormatInfo m_numberFormat;

        private CashFlowPlan m_destinationPlan;
        private CFAccount m_destinationAccount;

		/// <summary>
		/// Meaningful for 0 to 25, which give 'A' to 'Z'. columnIndexFor inverts it from the first
		/// character only.
		/// </summary>
		public static string GetColumnChar (int columnIndex)
		{
            return ((char)('A' + columnIndex)).ToString();
		}

        /// <summary>
        /// Keys of the column map passed to ImportSheet; each key maps to a column letter.
        /// </summary>
        public const string COL_KEY_DATE = "Date";
        public const string COL_KEY_EVENTTYPE = "EventType";
        public const string COL_KEY_AMOUNT = "Amount";
        public const string COL_KEY_ACTION = "Action";
        public const string COL_KEY_DESCRIPTION = "Description";
        public const string COL_KEY_TAGS = "Tags";
        public const string COL_KEY_BALANCE = "Balance";

        public event ParseCellError OnParseCellError;

        public int ImportSheet(ISheetReader sheetReader, IDictionary<String, String> eventPropToColumnMap, int startRow, int endRow, DateTimeFormatInfo dateFormat, NumberFormatInfo numberFormat, CashFlowPlan destinationPlan, CFAccount destinationAccount)
        {
            m_sheetReader = sheetReader;
            m_eventPropToColumnMap = eventPropToColumnMap;

            m_dateFormat = dateFormat;
            m_numberFormat = numberFormat;

            m_destinationPlan = destinationPlan;
            m_destinationAccount = destinationAccount;

            // Clamps to the sheet: a negative start becomes 0, and an end past RowsCount becomes
            // RowsCount. endRow is exclusive, so startRow 2 and endRow 5 read rows 2, 3 and 4. If
            // start is not below end, nothing is read and 0 is returned.
            startRow = Math.Max(startRow, 0);
            endRow = Math.Min(endRow, sheetReader.RowsCount);

            int parsedRowsCount = 0;
            for (int iRow = startRow; iRow < endRow; iRow++)
            {
                try
                {
                    importRow(iRow);
                    // Counts only rows that parsed. A row reported to OnParseCellError is not
                    // counted and adds no event.
                    ++parsedRowsCount;
                }
                catch (SheetParserException ex)
                {
                    // With no subscriber, the error is dropped and the loop goes on to the next
                    // row.
                    if (OnParseCellError != null)
                        OnParseCellError(ex.Row, ex.Col, ex.Message);
                }
            }

            return parsedRowsCount;
        }

        private int columnIndexFor(String propName)
        {
            // An unmapped property gives -1, which columnValueFor reads as an empty string.
            if (!m_eventPropToColumnMap.ContainsKey(propName))
                return -1;
            string colChar = m_eventPropToColumnMap[propName];
			// Expects an uppercase letter: 'C' gives 2. Only the first character of the mapped
			// string counts.
			return colChar[0] - 'A';
        }

        private string columnValueFor(int iRow, int iCol)
        {
            if (iCol < 0)
                return "";
            return m_sheetReader.GetCellAsString(iRow, iCol);
        }

        private void importRow(int iRow)
        {
            // Indexes are looked up again from the shared map for every row; a missing key yields
            // -1.
            int colIndex_Date = columnIndexFor(COL_KEY_DATE);
            int colIndex_EventType = columnIndexFor(COL_KEY_EVENTTYPE);
            int colIndex_Amount = columnIndexFor(COL_KEY_AMOUNT);
            int colIndex_Action = columnIndexFor(COL_KEY_ACTION);
            int colIndex_Description = columnIndexFor(COL_KEY_DESCRIPTION);
            int colIndex_Tags = columnIndexFor(COL_KEY_TAGS);
            int colIndex_Balance = columnIndexFor(COL_KEY_BALANCE);

            CFEvent e;

            //
            //  Retrieve Date
            //
            
            DateTime date = parseColumnAsDate(iRow, colIndex_Date, COL_KEY_DATE);
            // A parse that yields DateUtil.EmptyDate is rejected, so that value is never imported
            // as a real date.
            if (date == DateUtil.EmptyDate)
                throw new SheetParserException ("Cannot parse Date", iRow, colIndex_Date);

            //
            //  Retrieve Amount
            //

            double amount = parseColumnAsDouble(iRow, colIndex_Amount, COL_KEY_AMOUNT);

            //
            //  Retrieve Action
            //
            
            String action = columnValueFor(iRow, colIndex_Action);

            //
            //  Retrieve Description
            //
            
            String description = columnValueFor(iRow, colIndex_Description);

            //
            //  Retrieve Tags
            //

            String tags = columnValueFor (iRow, colIndex_Tags);
            
            // The row becomes a balance adjuster only when Action equals the localized adjustment
            // text or its invariant-culture resource, and a Balance column is mapped. Otherwise an
            // adjustment row imports as an ordinary event, and Balance is not read.
            if ((action == CultResources.STR_Adjustment || action == CultResources.ResourceManager.GetString("STR_Adjustment", CultureInfo.InvariantCulture)) && colIndex_Balance >= 0)
            {
                CFBalanceAdjuster ba = new CFBalanceAdjuster();

                double balance = parseColumnAsDouble(iRow, colIndex_Balance, COL_KEY_BALANCE);
                ba.BalanceDouble = balance;

                e = ba;
            }
            else
                e = new CFEvent();

            //
            //  Create event
            //
            
            e.Date = date;
            e.AmountDouble = amount;

            // Direction comes first from the Action text, matching the English words or the
            // localized resource strings. For any other action the sign of the amount decides, and
            // an amount of exactly 0 counts as expense. The amount itself is stored with its sign
            // unchanged.
            if (action == "Income" || action == "Debit" || action == CultResources.STR_Income)
                e.Direction = CFDirection.Income;
            else if (action == "Expense" || action == "Credit" || action == CultResources.STR_Expense)
                e.Direction = CFDirection.Expense;
            else
            {
                if (amount > 0)
                    e.Direction = CFDirection.Income;
                else
                    e.Direction = CFDirection.Expense;
            }

            String typeStr = columnValueFor(iRow, colIndex_EventType);
            // An empty type cell falls back to the account's unknown type for the chosen
            // direction, which is why direction must be settled before this step.
            if (typeStr == "")
            {
                typeStr = (String)m_destinationAccount.SpecialTypes.GetUnknownType(e.Direction);
            }

            // If the fallback is empty too, the row fails with the type column's index, which is
            // -1 when that column is unmapped.
            if (typeStr == "")
                throw new SheetParserException("Event type cannot be empty", iRow, colIndex_EventType);

            e.EventType = m_destinationPlan.TypeList.GetOrCreateType(e.Direction, typeStr);
            e.Description = description;
            e.TagsStr = tags;
            // The tags parsed through TagsStr are merged into the plan's AllTags.
            m_destinationPlan.AllTags.AddTags (e.Tags);

            m_destinationAccount.AddEvent (e, false);
        }

        /// <summary>
        /// Tries the configured route first and the other route on failure. With no date format, it
        /// reads the cell as a date, then falls back to parsing the cell text with the current
        /// culture. With a format, it parses the text with that format, then falls back to the
        /// reader's own date conversion. Only when both attempts fail does it throw
        /// SheetParserException, carrying both messages.
        /// </summary>
        private DateTime parseColumnAsDate(int iRow, int colIndex_Date, string valName = "value as date")
        {
            DateTime date;
            try
            {
                if (m_dateFormat == null)
                    date = m_sheetReader.GetCellAsDate(iRow, colIndex_Date);
                else
                {
                    string str = m_sheetReader.GetCellAsString(iRow, colIndex_Date);
                    date = DateTime.Parse(str, m_dateFormat);
                }
            }
            catch (Exception e)
            {
                // trying after one of exceptions & trying to log
                string errmsg = "Cannot parse " + valName + ": " + e.Message;
                try
                {
                    if (m_dateFormat == null)
                    {
                        string str = m_sheetReader.GetCellAsString(iRow, colIndex_Date);
                        date = DateTime.Parse(str);
                    }
                    else
                        date = m_sheetReader.GetCellAsDate(iRow, colIndex_Date);
                }
                catch (Exception ee)
                {
                    errmsg += ", " + ee.Message;
                    throw new SheetParserException(errmsg, iRow, colIndex_Date);
                }
            }
            return date;
        }

        /// <summary>
        /// Uses the same two-attempt scheme as parseColumnAsDate. For example, with a number format
        /// using ',' decimals, the text '12,5' parses to 12.5; if that fails, the reader's numeric
        /// conversion is tried before the row is rejected.
        /// </summary>
        private double parseColumnAsDouble(int iRow, int colIndex, string valName = "value as numeric")
        {
            double value;
            try
            {
                if (m_numberFormat == null)
                    value = m_sheetReader.GetCellAsDouble(iRow, colIndex);
                else
                {
                    string dbl = m_sheetReader.GetCellAsString(iRow, colIndex);
                    value = double.Parse(dbl, m_numberFormat);
                }
            }
            catch (Exception e)
            {
                // trying after one of exceptions & trying to log
                string errmsg = "Cannot parse " + valName + ": " + e.Message;
                try
                {
                    if (m_numberFormat == null)
                    {
                        string dbl = m_sheetReader.GetCellAsString(iRow, colIndex);
                        value = double.Parse(dbl);
                    }
                    else
                        value = m_sheetReader.GetCellAsDouble(iRow, colIndex);
                }
                catch (Exception ee)
                {
                    errmsg += ", " + ee.Message;
                    throw new SheetParserException(errmsg, iRow, colIndex);
                }
            }
            return value;
        }
    }

    /// <summary>
    /// Carries the row and column of the failing cell so ImportSheet can pass them to
    /// OnParseCellError. The column is -1 when the property has no mapped column.
    /// </summary>
    public class SheetParserException : Exception
    {
        private int m_row;
        private int m_col;

        public SheetParserException(string msg, int row, int col)
            : base(msg)
        {
            this.m_row = row;
            this.m_col = col;
        }

        public int Row
        {
            get { return m_row; }
        }

        public int Col
        {
            get { return m_col; }
        }

    }

}

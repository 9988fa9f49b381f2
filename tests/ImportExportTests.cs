/*
 * Checks that a sample plan exported by ExcelWriter or CSVWriter imports back as the same events,
 * and that a cell which cannot be read is reported while the other rows still come in. Each test
 * gets its own temporary folder. The Import helper opens and prepares a reader, runs SheetParser
 * into a new plan and records each cell error in m_errors as "row,col". Rows turns each event into
 * one pipe-joined string, so two plans can be compared line by line, in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CashFlowPlanner;
using CashFlowPlanner.App;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using JaldeTec.Utils;
using SpreadsheetLight;
using ISheetReader = CashFlowPlanner.Utils.ISheetReader;
using SheetParser = CashFlowPlanner.Utils.SheetParser;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's File menu jobs without their file dialogs: ExcelWriter and CSVWriter as
    /// MainFormBase calls them, and the import as ImportSettingsForm runs it (reader prepared on the
    /// chosen sheet or delimiter, SheetParser over the chosen rows into the active account).
    /// </summary>
    public class ImportExportTests : IDisposable
    {
        static readonly DateTime D = new DateTime(2025, 3, 1);
        /// <summary>
        /// A new GUID for each test instance keeps every test's files in a folder of their own,
        /// which Dispose removes as a whole.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "ie-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Filled only by the parser's cell-error handler. Tests assert that it is empty, or that
        /// it holds exactly the expected cells.
        /// </summary>
        readonly List<string> m_errors = new List<string>();

        public ImportExportTests()
        {
            AppFixture.Start();
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            // Recursive, because the exports and the generated workbook are still in the folder.
            Directory.Delete(m_dir, true);
        }

        static CashFlowPlan MakePlan()
        {
            var plan = new CashFlowPlan();
            Add(plan, 0, CFDirection.Income, 1000, "Salary", "March pay", "work");
            // Its description holds a quote, a comma and a semicolon, and its tags hold a
            // semicolon, so the CSV round trip has to quote and escape them.
            Add(plan, 2, CFDirection.Expense, 250.5, "Rent", "Flat \"A\", 2nd floor; paid", "home; fixed");
            // Dated between the rent (day 2) and the food (day 7), so by date it is the third
            // event, which the Excel test checks at index 2.
            var adj = new CFBalanceAdjuster { Date = D.AddDays(5) };
            adj.BalanceDouble = 700;
            plan.ActiveAccount.AddEvent(adj);
            Add(plan, 7, CFDirection.Expense, 45.25, "Food", "", "");
            return plan;
        }

        static void Add(CashFlowPlan plan, int day, CFDirection dir, double amount, string type, string descr, string tags)
        {
            // The type comes from the plan's own type list for that direction, so the same name
            // always maps to one type.
            var e = new CFEvent { Date = D.AddDays(day), Direction = dir, EventType = plan.TypeList.GetOrCreateType(dir, type), Description = descr, TagsStr = tags };
            e.AmountDouble = amount;
            // Registers the event's tags with the plan, as the tag list would see them.
            plan.AllTags.AddTags(e.Tags);
            plan.ActiveAccount.AddEvent(e);
        }

        /// <summary> An adjustment has no type of its own. </summary>
        static string[] Rows(CashFlowPlan plan)
        {
            // Compares type, date, direction, type name, description, tags, amount and balance
            // together, so the order and every value must match.
            return plan.ActiveAccount.Events.Select(e => string.Join("|", e.GetType().Name, e.Date.ToString("yyyy-MM-dd"), e.DirectionName,
                e is CFBalanceAdjuster ? "" : e.EventTypeName, e.Description, e.TagsStr, e.AmountDouble, e.BalanceDouble)).ToArray();
        }

        /// <summary> The import screen's fields, mapped to the columns of the exported events sheet. </summary>
        static Dictionary<string, string> ExportedLayout()
        {
            // Column F is left unmapped.
            return new Dictionary<string, string> {
                { SheetParser.COL_KEY_DATE, "A" }, { SheetParser.COL_KEY_ACTION, "B" }, { SheetParser.COL_KEY_EVENTTYPE, "C" },
                { SheetParser.COL_KEY_DESCRIPTION, "D" }, { SheetParser.COL_KEY_TAGS, "E" }, { SheetParser.COL_KEY_AMOUNT, "G" },
                { SheetParser.COL_KEY_BALANCE, "H" } };
        }

        /// <summary> What the Import button does, over rows 2 to the last (1-based, both included). </summary>
        CashFlowPlan Import(ISheetReader reader, string file, int sheetIndex, Dictionary<string, string> map,
            DateTimeFormatInfo dateFormat, NumberFormatInfo numberFormat, int expectedCount)
        {
            var plan = new CashFlowPlan();
            reader.OpenFile(file);
            reader.Prepare(sheetIndex);
            var parser = new SheetParser();
            // The row and column are those given to the handler, so the "2,0" check below depends
            // on the parser's numbering.
            parser.OnParseCellError += (row, col, msg) => m_errors.Add(row + "," + col);
            int count = parser.ImportSheet(reader, map, 1, reader.RowsCount, dateFormat, numberFormat, plan, plan.ActiveAccount);
            plan.AwakeAfterRead();
            (reader as IDisposable)?.Dispose();
            // Asserted only after the reader is disposed, so a failed count does not leave the
            // file open.
            Assert.Equal(expectedCount, count);
            return plan;
        }

        [Fact]
        public void ExcelExportImportsBackAsTheSameEvents()
        {
            CashFlowPlan plan = MakePlan();
            string file = Path.Combine(m_dir, "plan.xlsx");
            using (var writer = new ExcelWriter())
                writer.Write(plan, file);

            var reader = new ExcelReader();
            reader.OpenFile(file);
            // The workbook has two sheets, and the default index is the one the four events import
            // from.
            Assert.Equal(new[] { CultResources.STR_WorksheetEvents, CultResources.STR_WorksheetRecurrent }, reader.WorksheetNames);
            CashFlowPlan back = Import(reader, file, reader.DefaultSheetIndex, ExportedLayout(), null, null, 4);

            Assert.Empty(m_errors);
            Assert.Equal(Rows(plan), Rows(back));
            Assert.IsType<CFBalanceAdjuster>(back.ActiveAccount.Events[2]);
            Assert.Contains("fixed", back.AllTags.ToString());
        }

        [Fact]
        public void CsvExportImportsBackWithTheChosenDelimiterAndFormats()
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the writer uses a comma as the decimal separator, so the file only reads
            // back with the matching formats passed below.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                CashFlowPlan plan = MakePlan();
                string file = Path.Combine(m_dir, "plan.csv");
                new CSVWriter().Write(plan, file);
                // The rent is written as a negative, quoted amount after a semicolon delimiter.
                Assert.Contains(";\"-250,5", File.ReadAllText(file));

                var reader = new CSVReader();
                // The CSV reader offers delimiters in place of sheet names, and its default is the
                // semicolon.
                Assert.Equal("';'", reader.WorksheetNames[reader.DefaultSheetIndex]);
                CashFlowPlan back = Import(reader, file, reader.DefaultSheetIndex, ExportedLayout(),
                    DateUtil.GetAllDateFormats()["dd.MM.yyyy"], DecimalHelper.GetAllNumberFormats()["-1.234.567,89"], 4);

                Assert.Empty(m_errors);
                Assert.Equal(Rows(plan), Rows(back));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void UnreadableCellIsReportedAndTheOtherRowsComeIn()
        {
            string file = Path.Combine(m_dir, "bank.xlsx");
            using (var doc = new SLDocument())
            {
                string[] header = { "When", "Booking", "Amount" };
                for (int c = 0; c < header.Length; c++)
                    doc.SetCellValue(1, c + 1, header[c]);
                // The middle row's date is text that does not parse.
                object[][] rows = { new object[] { D, "Shop", -20.0 }, new object[] { "someday", "Lost", -5.0 }, new object[] { D.AddDays(3), "Refund", 12.5 } };
                for (int r = 0; r < rows.Length; r++)
                {
                    // Real dates are written as DateTime cells and anything else as plain text.
                    if (rows[r][0] is DateTime) doc.SetCellValue(r + 2, 1, (DateTime)rows[r][0]); else doc.SetCellValue(r + 2, 1, (string)rows[r][0]);
                    doc.SetCellValue(r + 2, 2, (string)rows[r][1]);
                    doc.SetCellValue(r + 2, 3, (double)rows[r][2]);
                }
                doc.SaveAs(file);
            }
            // There is no action column, so the direction has to come from the amount.
            var map = new Dictionary<string, string> { { SheetParser.COL_KEY_DATE, "A" }, { SheetParser.COL_KEY_DESCRIPTION, "B" }, { SheetParser.COL_KEY_AMOUNT, "C" } };

            CashFlowPlan back = Import(new ExcelReader(), file, 0, map, null, null, 2);

            // Exactly one error: the middle data row's date, in the first column.
            Assert.Equal(new[] { "2,0" }, m_errors);
            CFAccount acc = back.ActiveAccount;
            Assert.Equal(new[] { "Shop", "Refund" }, acc.Events.Select(e => e.Description));
            // The refund brings the running balance from -20 to -20 + 12.5 = -7.5. The dropped
            // row's -5 is not counted.
            Assert.Equal(new[] { -20.0, -7.5 }, acc.Events.Select(e => e.BalanceDouble));
            // The positive amount 12.5 became an income.
            Assert.Equal(CFDirection.Income, acc.Events[1].Direction);

            using (var doc = new SLDocument())      // one row: every column of it is offered
            {
                for (int c = 1; c <= 3; c++)
                    doc.SetCellValue(1, c, "x");
                doc.SaveAs(file);
            }
            var reader = new ExcelReader();
            reader.OpenFile(file);
            reader.Prepare(0);
            // Even with only a header row, the reader reports all three filled columns.
            Assert.Equal(3, reader.ColumnsCount);
        }
    }
}

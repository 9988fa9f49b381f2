/*
 * Reports a cell that failed to parse, by row, column and message.
 */
namespace CashFlowPlanner.Utils
{
    public delegate void ParseCellError(int row, int col, string msg);
}

/*
 * Draws a per-period bar chart of balance, income and expense onto a Panel, with month labels
 * along the top, week ticks along the bottom, a zero line and an outlined frame around a chosen
 * date range. Paint is the entry point: it stores the stats list, scales amounts to pixels,
 * resizes the panel through adjustWidth and then draws the columns, axes and frame. The column
 * width and first-column x that Paint sets are shared state for hit-testing (tooltip and click),
 * the range frame and the legend. Those give meaningful results only after a Paint has run. Pens
 * and brushes are built lazily from the public colour fields on the first Paint or PaintLegend, so
 * colours must be assigned before then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CashFlowPlanner;
using CashFlowPlanner.Stats;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
    public class PeriodChartPainter
    {
        public delegate void PeriodClickHandler(IPeriod period);

        public event PeriodClickHandler OnPeriodClick;
        /// <summary>
        /// Recomputed from the panel's current size on every read, so it follows the width that
        /// adjustWidth sets.
        /// </summary>
        public int PaintedAreaWidth => m_ChartControl.Width - WidthBorder - WidthBorder;
        public int PaintedAreaHeight => m_ChartControl.Height - HeightBorder - HeightBorder;
        private readonly int m_XAxisHeight = 15;
        private readonly int m_XAxisHeightSmall = 5;
        public Color ColorBorders = Color.Black;

        /// <summary>
        /// Paint hides the chart when the value range is below this, which keeps the later division
        /// by the pixel height from producing an unusable scale.
        /// </summary>
        private readonly double epsilon = 0.0001;
        /// <summary>
        /// The empty-date sentinel keeps recalcVisibleGridFrame inactive until ShowVisibleGridRange
        /// has supplied a range.
        /// </summary>
        private DateTime m_visibleFrameFrom = DateUtil.EmptyDate;
        private DateTime m_visibleFrameTo = DateUtil.EmptyDate;
        private Panel m_ChartControl;
        private IPeriodStatsList m_StatsList;
        /// <summary>
        /// Width of one period column, set by adjustWidth; it stays zero until the first Paint, and
        /// getPeriodStatsForXY checks for that before dividing.
        /// </summary>
        private int m_PeriodPixels;
        /// <summary>
        /// X of the first column, one pixel right of the left border; set in Paint and read by the
        /// axes, hit-testing and the frame.
        /// </summary>
        private int m_startX;

        /// <summary>
        ///  used in recalcVisibleGridFrame(), drawVisibleGridFrame(),
        ///  natural codes: Right=w+1; Bottom=h+1; Width=w; Height=h;
        /// </summary>
        private Rectangle m_VisibleGridFrame;

        public int WidthBorder;
        public int HeightBorder;
        /// <summary>
        /// Lower bound on the column width; adjustWidth also caps the width at three times this
        /// value.
        /// </summary>
        public int PeriodMinPixels;

        public Color ColorPastBalance;
        public Color ColorFutureBalance;
        public Color ColorNegativeBalance;
        public Color ColorToday;
        public Color ColorPastIncome;
        public Color ColorPastExpense;
        public Color ColorFutureIncome;
        public Color ColorFutureExpense;
        public Color ColorCover;
        public Color ColorPastAxis;

        public PeriodChartPainter(Panel chartControl)
        {
            m_ChartControl = chartControl;
        }

        private Pen borderPen;
        private Pen visibleGridFramePen;
        private Brush pastTextBrush;
        private Brush textBrush;
        private Brush todayBrush;
        private Brush pastBalanceBrush;
        private Brush futureBalanceBrush;
        private Brush negativeBalanceBrush;
        private Brush pastIncomeBrush;
        private Brush futureIncomeBrush;
        private Brush pastExpenseBrush;
        private Brush futureExpenseBrush;
        private Brush transparentCoverBrush;

        /// <summary>
        /// Builds every pen and brush from the colour fields as they are at that moment; colours
        /// changed after this call do not reach the brushes.
        /// </summary>
        private void initPens()
        {
            const int penWidth = 1;
            borderPen = new Pen(ColorBorders, penWidth);
            visibleGridFramePen = new Pen(Color.Fuchsia, penWidth);

            pastTextBrush = new SolidBrush(ColorPastAxis);
            textBrush = new SolidBrush(ColorBorders);

            todayBrush = new SolidBrush(ColorToday);

            pastBalanceBrush = new SolidBrush(ColorPastBalance);
            futureBalanceBrush = new SolidBrush(ColorFutureBalance);
            negativeBalanceBrush = new SolidBrush(ColorNegativeBalance);

            pastIncomeBrush = new SolidBrush(ColorPastIncome);
            futureIncomeBrush = new SolidBrush(ColorFutureIncome);
            pastExpenseBrush = new SolidBrush(ColorPastExpense);
            futureExpenseBrush = new SolidBrush(ColorFutureExpense);

            // The cover colour keeps its RGB but gets alpha 64 out of 255, so it is drawn at about
            // a quarter opacity.
            transparentCoverBrush = new SolidBrush(Color.FromArgb(64, ColorCover.R, ColorCover.G, ColorCover.B));
        }

        /// <summary>
        /// Shares the parent's client width, minus both borders, evenly among the periods and
        /// clamps the share. Example: parent 620, border 10, 30 periods, minimum 8: 600/30 = 20,
        /// cap 24, so 20 px and a panel width of 20+600+1 = 621. With many periods the minimum
        /// applies, and the panel can become wider than its parent.
        /// </summary>
        private void adjustWidth(int periodsCount)
        {
            int periodPixels = (m_ChartControl.Parent.ClientSize.Width - 2 * WidthBorder) / periodsCount;
            if (periodPixels < PeriodMinPixels)
            {
                periodPixels = PeriodMinPixels;
            }

            // Caps the width so that a few periods do not get very wide columns.
            periodPixels = Math.Min(periodPixels, PeriodMinPixels * 3);

            int w = periodPixels * periodsCount;
            // The extra pixel allows for the columns starting one pixel right of the left border.
            int newWidth = 2 * WidthBorder + w + 1;

            // Stored even when the panel width is unchanged, because Paint's column loop and the
            // axes read it.
            m_PeriodPixels = periodPixels;
            if (m_ChartControl.Width != newWidth)
            {
                m_ChartControl.Width = newWidth;
                recalcVisibleGridFrame();
            }
        }

        /// <summary>
        /// Collapses the panel so that nothing beyond the border shows; the stored stats and frame
        /// are kept.
        /// </summary>
        public void HideTheChart()
        {
            m_ChartControl.Width = WidthBorder + 1;
        }

        public void SetStatsList(IPeriodStatsList statsList)
        {
            m_StatsList = statsList;
        }

        /// <summary>
        /// Bails out when the plot is shorter than the top axis or has five or fewer periods. The
        /// max is clamped to at least 0 and the min to at most 0, so the zero line always lies
        /// inside the plot.
        /// </summary>
        public void Paint(Graphics graphics, Rectangle clipRect, IPeriodStatsList statsList)
        {
            if (PaintedAreaHeight < m_XAxisHeight || statsList.Count <= 5)
            {
                HideTheChart();
                return;
            }

            m_StatsList = statsList;

            double maxAmountAndBalance = Math.Max(statsList.MaxAmount, statsList.MaxBalance);
            maxAmountAndBalance = Math.Max(maxAmountAndBalance, 0);
            double minAmountAndBalance = Math.Min(statsList.MinAmount, statsList.MinBalance);
            minAmountAndBalance = Math.Min(minAmountAndBalance, 0);
            double amountBalanceRange = maxAmountAndBalance - minAmountAndBalance;

            if (amountBalanceRange < epsilon)
            {
                HideTheChart();
                return;
            }

            adjustWidth(statsList.Count);

            // Amount units per pixel over the height below the top axis. Example: max 1000, min
            // -500 gives a range of 1500; a painted height of 166 leaves 150 px, so 10 units per
            // pixel.
            double rateWorldY2Pixels = amountBalanceRange / (PaintedAreaHeight - m_XAxisHeight - 1);

            // Y of the zero line: top border plus axis plus the max in pixels; with the numbers
            // above, HeightBorder + 15 + 100.
            int markAtY = HeightBorder + m_XAxisHeight + (int) Math.Round(maxAmountAndBalance / rateWorldY2Pixels);
            m_startX = WidthBorder + 1;

            if (borderPen == null)
            {
                initPens();
            }

            int x = m_startX;
            // Columns outside the clip rectangle are skipped, but x still advances, so every
            // column's position depends only on its index.
            for (int i = 0; i < statsList.Count; i++)
            {
                if (x + m_PeriodPixels >= clipRect.Left && x <= clipRect.Right)
                {
                    IPeriodStats periodStats = statsList[i];
                    drawAPeriod(graphics, periodStats, x, markAtY, rateWorldY2Pixels);
                }

                x += m_PeriodPixels;
            }

            // The zero line and the outer border are drawn after the bars so that they stay on
            // top.
            graphics.DrawLine(borderPen, WidthBorder, markAtY, WidthBorder + PaintedAreaWidth, markAtY);
            graphics.DrawRectangle(borderPen, WidthBorder, HeightBorder, PaintedAreaWidth - 1, PaintedAreaHeight);

            drawXAxisTop(graphics);
            drawXAxisBottom(graphics);
            drawVisibleGridFrame(graphics);
        }

        /// <summary>
        /// GDI+ DrawRectangle covers width+1 by height+1 pixels, so subtracting one keeps the
        /// outline on the frame's own pixels.
        /// </summary>
        private void drawVisibleGridFrame(Graphics graphics)
        {
            // the rect: Right=w+1; Bottom=h+1; Width=w; Height=h;
            graphics.DrawRectangle(visibleGridFramePen, m_VisibleGridFrame.X, m_VisibleGridFrame.Y,
                m_VisibleGridFrame.Width - 1, m_VisibleGridFrame.Height - 1);
        }

        /// <summary>
        /// Walks the periods and, at each change of month, draws a tick and the month label. The
        /// first period gets a label only if it starts on day 1. After a label it skips 27 periods,
        /// which with the normal step moves 28 ahead, and xMonth moves by the same count so it
        /// stays aligned with i. A month that ended before today, and is not the current month, is
        /// labelled with the past-axis colour.
        /// </summary>
        private void drawXAxisTop(Graphics graphics)
        {
            int padding = 2;
            int top = HeightBorder;
            int bottom = HeightBorder + m_XAxisHeight;
            int textY = HeightBorder + padding;
            int monthInTheDays = 27;
            int width = monthInTheDays * m_PeriodPixels;

            MonthYear prevPeriodMonthYear = null;
            int xMonth = m_startX;
            int i = 0;
            while (i < m_StatsList.Count)
            {
                IPeriodStats periodStats = m_StatsList[i];
                MonthYear periodMonthYear = new MonthYear(periodStats.Period.FirstDate);

                if ((prevPeriodMonthYear != null || periodStats.Period.FirstDate.Day == 1)
                    && !periodMonthYear.Equals(prevPeriodMonthYear))
                {
                    graphics.DrawLine(borderPen, xMonth, top, xMonth, bottom);
                    Brush textBr = periodStats.Period.LastDate < DateUtil.Today && !periodMonthYear.IsCurrentMonth
                        ? pastTextBrush
                        : textBrush;
                    graphics.DrawString(periodMonthYear.ValueStr, m_ChartControl.Font, textBr, xMonth + padding, textY);
                    i += monthInTheDays;
                    xMonth += width;
                }

                prevPeriodMonthYear = periodMonthYear;
                i++;
                xMonth += m_PeriodPixels;
            }
        }

        /// <summary>
        /// Draws a short tick at each change of week. After a tick it skips 6 periods, 7 with the
        /// normal step, and keeps xWeek in step with i. The first period never gets a tick, because
        /// no earlier week exists to compare with.
        /// </summary>
        private void drawXAxisBottom(Graphics graphics)
        {
            int top = HeightBorder + PaintedAreaHeight - m_XAxisHeightSmall;
            int bottom = HeightBorder + PaintedAreaHeight;
            int week = 6;
            int weekInPixels = week * m_PeriodPixels;

            Week prevPeriodWeek = null;
            int xWeek = m_startX;
            int i = 0;
            while (i < m_StatsList.Count)
            {
                Week periodWeek = new Week(m_StatsList[i].Period.FirstDate);

                if (prevPeriodWeek != null && !periodWeek.Equals(prevPeriodWeek))
                {
                    graphics.DrawLine(borderPen, xWeek, top, xWeek, bottom);
                    i += week;
                    xWeek += weekInPixels;
                }

                prevPeriodWeek = periodWeek;
                i++;
                xWeek += m_PeriodPixels;
            }
        }

        /// <summary>
        /// The today highlight fills the whole column first, so the bars are drawn over it. Balance
        /// fills the full column width; income and expense share the left half and overlap the
        /// balance. A period whose last date is today or earlier uses the past colours.
        /// </summary>
        private void drawAPeriod(Graphics graphics, IPeriodStats periodStats, int x, int zeroY, double rateWorldY2Pixels)
        {
            int pixelsInAPeriod = m_PeriodPixels;
            int pixelsInHalfPeriod = pixelsInAPeriod / 2;

            if (periodStats.IsTodayPeriod)
            {
                graphics.FillRectangle(todayBrush, x, HeightBorder, pixelsInAPeriod, PaintedAreaHeight);
            }

            // Example: balance 350 at 10 units per pixel gives 35 px, drawn from zeroY-35 up to
            // the zero line.
            int balancePixels = (int) Math.Round(periodStats.EndBalance / rateWorldY2Pixels);
            if (balancePixels > 0)
            {
                Brush balanceBrush = periodStats.Period.LastDate <= DateUtil.Today ? pastBalanceBrush : futureBalanceBrush;
                graphics.FillRectangle(balanceBrush, x, zeroY - balancePixels, pixelsInAPeriod, balancePixels);
            }
            else
            {
                // Zero or negative balance is drawn from one pixel below the zero line, with
                // height -balancePixels, which is zero when the balance rounds to zero.
                graphics.FillRectangle(negativeBalanceBrush, x, zeroY + 1, pixelsInAPeriod, -balancePixels);
            }

            // Income rises from the zero line; expense is drawn downward from one pixel below it,
            // using ExpenseSum directly as the height.
            int incomePixels = (int) Math.Round(periodStats.IncomeSum / rateWorldY2Pixels);
            if (incomePixels != 0)
            {
                Brush incomeBrush = periodStats.Period.LastDate <= DateUtil.Today ? pastIncomeBrush : futureIncomeBrush;
                graphics.FillRectangle(incomeBrush, x, zeroY - incomePixels, pixelsInHalfPeriod, incomePixels);
            }

            int expensePixels = (int) Math.Round(periodStats.ExpenseSum / rateWorldY2Pixels);
            if (expensePixels != 0)
            {
                Brush expenseBrush = periodStats.Period.LastDate <= DateUtil.Today
                    ? pastExpenseBrush
                    : futureExpenseBrush;
                graphics.FillRectangle(expenseBrush, x, zeroY + 1, pixelsInHalfPeriod, expensePixels);
            }
        }

        /// <summary>
        /// Ignored until a stats list exists. When the frame moves, both the old and the new
        /// rectangles are invalidated, so the old outline is erased and the new one is painted.
        /// </summary>
        public void ShowVisibleGridRange(DateTime from, DateTime to)
        {
            if (m_StatsList == null)
            {
                return;
            }

            m_visibleFrameFrom = from;
            m_visibleFrameTo = to;

            Rectangle oldFrame = m_VisibleGridFrame;

            bool frameChanged = recalcVisibleGridFrame();

            if (frameChanged)
            {
                scrollToTheFrame();
                m_ChartControl.Invalidate(oldFrame);
                m_ChartControl.Invalidate(m_VisibleGridFrame);
            }
        }

        private void scrollToTheFrame()
        {
        }

        /// <summary>
        /// Maps both dates to period indices and returns false if either is outside the list.
        /// Example: startX 11, 20 px, periods 2 to 4 give left 51, right 11+100-1 = 110, width 60.
        /// The frame runs from one pixel above the border and is 3 px taller than the plot. Returns
        /// true only when the rectangle changed, which callers use to decide whether to redraw.
        /// </summary>
        private bool recalcVisibleGridFrame()
        {
            if (m_StatsList == null || m_visibleFrameFrom == DateUtil.EmptyDate)
            {
                return false;
            }

            int fromPer = m_StatsList.FindItemIndexForDate(m_visibleFrameFrom);
            int toPer = m_StatsList.FindItemIndexForDate(m_visibleFrameTo);
            if (fromPer < 0 || toPer < 0 || fromPer >= m_StatsList.Count || toPer >= m_StatsList.Count)
            {
                return false;
            }

            int left = m_startX + fromPer * m_PeriodPixels;
            int right = m_startX + (toPer + 1) * m_PeriodPixels - 1;
            Rectangle newFrame = new Rectangle(left, HeightBorder - 1, right - left + 1, PaintedAreaHeight + 3);
            Rectangle oldFrame = m_VisibleGridFrame;
            if (!newFrame.Equals(oldFrame))
            {
                m_VisibleGridFrame = newFrame;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Strict comparisons exclude the border lines. Example: x = 55, startX 11, 20 px gives
        /// index (55-11)/20 = 2. The index check rejects points past the last column.
        /// </summary>
        private IPeriodStats getPeriodStatsForXY(int x, int y)
        {
            if (m_StatsList == null)
            {
                return null;
            }

            if (m_PeriodPixels != 0 && x > m_startX && x < m_startX + PaintedAreaWidth
                                    && y > HeightBorder && y < HeightBorder + PaintedAreaHeight)
            {
                int iPer = (x - m_startX) / m_PeriodPixels;
                if (iPer >= 0 && iPer < m_StatsList.Count)
                {
                    return m_StatsList[iPer];
                }
            }

            return null;
        }

        /// <summary>
        /// Outside any column the tooltip is cleared. Daily periods get the short weekday appended
        /// to the title, and the body lists the income, expense and balance lines.
        /// </summary>
        public void ShowToolTipForXY(int x, int y, ToolTip toolTip)
        {
            IPeriodStats periodStats = getPeriodStatsForXY(x, y);

            if (periodStats == null)
            {
                toolTip.ToolTipTitle = "";
                toolTip.SetToolTip(m_ChartControl, "");
                return;
            }

            string toolTipTitle = periodStats.PeriodStr;
            if (periodStats.Period is CashFlowPlanner.Utils.Day)
            {
                toolTipTitle += ", " + DateUtil.GetWeekDayShort(periodStats.Period.FirstDate);
            }

            string toolTipText =
                CultResources.STR_Incomes + " = " + DecimalHelper.Number2DisplayString(periodStats.IncomeSum) + '\n' +
                CultResources.STR_Expenses + " = " + DecimalHelper.Number2DisplayString(periodStats.ExpenseSum) + '\n' +
                CultResources.STR_Balance + " = " + DecimalHelper.Number2DisplayString(periodStats.EndBalance);

            toolTip.ToolTipTitle = toolTipTitle;
            toolTip.SetToolTip(m_ChartControl, toolTipText);
        }

        /// <summary>
        /// Does nothing without subscribers; otherwise raises the event with the period under the
        /// point.
        /// </summary>
        public void HandleClick(int x, int y)
        {
            if (OnPeriodClick == null)
            {
                return;
            }

            IPeriodStats periodStats = getPeriodStatsForXY(x, y);
            if (periodStats != null)
            {
                OnPeriodClick(periodStats.Period);
            }
        }

        /// <summary>
        /// Recomputes the frame from the column geometry of the last Paint and repaints the whole
        /// panel; the column width itself is refreshed by adjustWidth on the next Paint.
        /// </summary>
        public void OnResize()
        {
            recalcVisibleGridFrame();
            m_ChartControl.Invalidate();
        }

        /// <summary>
        /// Draws a single row of swatches from y 0, each followed by its label. The swatch width is
        /// the last column width capped at twice the minimum. Income and expense swatches are half
        /// width but advance by a full width, leaving a gap, and the negative-balance swatch fills
        /// only the lower half.
        /// </summary>
        public void PaintLegend(Graphics graphics, int startX, int maxY)
        {
            if (PaintedAreaHeight < m_XAxisHeight || m_StatsList == null || m_StatsList.Count == 0)
            {
                return;
            }

            int legendY = 0;
            int maxHeight = maxY;
            int textSpace = 20;
            int legendX = startX;

            int width = Math.Min(m_PeriodPixels, PeriodMinPixels * 2);
            int halfWidth = width / 2;
            int typeSpace = 2;
            int textY = legendY;

            if (pastBalanceBrush == null)
            {
                initPens();
            }

            //Balance legend first paragraph
            graphics.FillRectangle(pastBalanceBrush, legendX, legendY, width, maxHeight);
            legendX += width;
            graphics.FillRectangle(futureBalanceBrush, legendX, legendY, width, maxHeight);
            legendX += width;

            graphics.FillRectangle(negativeBalanceBrush, legendX, legendY + maxHeight / 2, width, maxHeight / 2);
            legendX += width + typeSpace;

            legendX = drawString(CultResources.STR_Balance, graphics, legendX, textY);
            legendX += textSpace;

            //Income legend second paragraph
            graphics.FillRectangle(pastIncomeBrush, legendX, legendY, halfWidth, maxHeight);
            legendX += width;
            graphics.FillRectangle(futureIncomeBrush, legendX, legendY, halfWidth, maxHeight);
            legendX += width + typeSpace;

            legendX = drawString(CultResources.STR_Incomes, graphics, legendX, textY);
            legendX += textSpace;

            //Expense legend third paragraph
            graphics.FillRectangle(pastExpenseBrush, legendX, legendY, halfWidth, maxHeight);
            legendX += width;
            graphics.FillRectangle(futureExpenseBrush, legendX, legendY, halfWidth, maxHeight);
            legendX += width + typeSpace;

            legendX = drawString(CultResources.STR_Expenses, graphics, legendX, textY);
            legendX += textSpace;

            //Today mark legend fourth paragraph
            graphics.FillRectangle(todayBrush, legendX, legendY, width, maxHeight);
            legendX += width + typeSpace;

            legendX = drawString(CultResources.STR_Today, graphics, legendX, textY);
        }

        /// <summary>
        /// Draws the text in the border colour and returns x advanced by its measured width,
        /// truncated to an int, so that the legend can chain items.
        /// </summary>
        private int drawString(string text, Graphics graphics, int x, int textY)
        {
            graphics.DrawString(text, m_ChartControl.Font, textBrush, x, textY);
            int width = (int) graphics.MeasureString(text, m_ChartControl.Font).Width;
            x += width;

            return x;
        }
    }
}

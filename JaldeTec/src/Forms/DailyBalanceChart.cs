using System;
using System.Drawing;
using System.Windows.Forms;

using CashFlowPlanner.Model;
using CashFlowPlanner.Stats;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The account's balance per day, painted under the events grid by PeriodChartPainter over a
    /// CFDayStatsList. The days on screen in the grid are framed, and a click on a day raises
    /// OnDateClick with that date. Only panel1 is moved into the host, and the Form itself is
    /// never shown.
    /// </summary>
    public partial class DailyBalanceChart : Form
    {
        public delegate void SimpleHandler();
        public delegate void DateClickHandler(DateTime date);

        public event SimpleHandler OnCollapsedChange;
        public event DateClickHandler OnDateClick;

        private CFAccount m_Account;

        private PeriodChartPainter m_Painter;
        private CFDayStatsList m_DayStats = new CFDayStatsList();
        private CFStatsSettings m_StatsSettings = new CFStatsSettings();
        /// <summary>
        /// Set by every change of the account; the day stats are rebuilt at the next paint, so a
        /// mass change (a recurrence adding its events) costs one rebuild, not one per event.
        /// </summary>
        private bool m_StatsDirty;

        private DateTime m_VisibleFrom = DateUtil.EmptyDate;
        private DateTime m_VisibleTo = DateUtil.EmptyDate;

        private bool m_Collapsed = false;

        public DailyBalanceChart()
        {
            InitializeComponent();

            m_Painter = new PeriodChartPainter(ChartPanel);
            m_Painter.WidthBorder = 2;
            m_Painter.HeightBorder = 2;
            m_Painter.PeriodMinPixels = 3;
            m_Painter.ColorBorders = Color.Black;
            m_Painter.ColorPastBalance = Color.FromArgb(0x8C, 0xA8, 0xC8);
            m_Painter.ColorFutureBalance = Color.FromArgb(0xB4, 0xD7, 0xF5);
            m_Painter.ColorNegativeBalance = Color.FromArgb(0xF0, 0x80, 0x80);
            m_Painter.ColorToday = Color.Yellow;
            m_Painter.ColorPastIncome = Color.DarkGreen;
            m_Painter.ColorFutureIncome = Color.LimeGreen;
            m_Painter.ColorPastExpense = Color.DarkRed;
            m_Painter.ColorFutureExpense = Color.Red;
            m_Painter.ColorCover = Color.Gray;
            m_Painter.ColorPastAxis = Color.Gray;
            m_Painter.OnPeriodClick += m_Painter_OnPeriodClick;

            updateCollapseButton();
        }

        public void DisplayOn(Control i_ParentControl)
        {
            panel1.Parent = i_ParentControl;
        }

        /// <summary>
        /// The strip with the collapse button and the legend; it is all that stays visible while
        /// the chart is collapsed.
        /// </summary>
        public Panel ButtonPanel
        {
            get { return buttonPanel; }
        }

        public bool Collapsed
        {
            get { return m_Collapsed; }
            set
            {
                // OnCollapsedChange is raised only when the value actually changes.
                if (m_Collapsed != value)
                {
                    m_Collapsed = value;
                    updateCollapseButton();
                    if (OnCollapsedChange != null)
                    {
                        OnCollapsedChange();
                    }
                }
            }
        }

        public void BindToAccount(CFAccount acc)
        {
            // Detaches from the previous account so its changes no longer repaint this chart.
            if (m_Account != null)
            {
                m_Account.OnChange -= m_Account_OnChange;
            }

            m_Account = acc;
            m_VisibleFrom = DateUtil.EmptyDate;
            m_VisibleTo = DateUtil.EmptyDate;

            // The account raises OnChange for added, removed and edited events and for
            // recalculated balances.
            if (m_Account != null)
            {
                m_Account.OnChange += m_Account_OnChange;
            }

            // Rebuilt at once, so a ShowVisibleGridRange right after binding finds the days.
            recalcStats();
            ChartHScrollBar.Value = 0;
            ChartPanel.Invalidate();
            buttonPanel.Invalidate();
        }

        /// <summary>
        /// Frames the days from the top to the bottom row shown in the grid and scrolls the chart
        /// so the frame is in view.
        /// </summary>
        public void ShowVisibleGridRange(DateTime from, DateTime to)
        {
            m_VisibleFrom = from;
            m_VisibleTo = to;
            if (m_StatsDirty)
            {
                recalcStats();
            }
            m_Painter.ShowVisibleGridRange(from, to);
            scrollToDates(from, to);
        }

        #region private

        private void updateCollapseButton()
        {
            // The arrow points where the chart will go: up to open it, down to fold it away.
            CollapseButton.Text = m_Collapsed ? "\u25B2" : "\u25BC";
            ChartScrollPanel.Visible = !m_Collapsed;
        }

        private void recalcStats()
        {
            m_StatsDirty = false;
            m_DayStats = new CFDayStatsList();

            if (m_Account != null && m_Account.Events.Count > 0)
            {
                // One entry per day from the first to the last event (the account keeps them
                // sorted by date); days without events carry the balance of the day before
                // (CFPeriodStatsList.Complete).
                m_StatsSettings.From = m_Account.EarliestEvent.Date.Date;
                m_StatsSettings.To = m_Account.LatestEvent.Date.Date;
                m_DayStats.Reset(m_StatsSettings);
                foreach (CFEvent ev in m_Account.Events)
                {
                    m_DayStats.AddEvent(ev);
                }
                m_DayStats.Complete();
            }

            m_Painter.SetStatsList(m_DayStats);
            // The frame is kept on the same dates over the rebuilt list.
            if (m_VisibleFrom != DateUtil.EmptyDate)
            {
                m_Painter.ShowVisibleGridRange(m_VisibleFrom, m_VisibleTo);
            }
        }

        private void scrollToDates(DateTime from, DateTime to)
        {
            int fromIndex = m_DayStats.FindItemIndexForDate(from);
            int toIndex = m_DayStats.FindItemIndexForDate(to);
            if (fromIndex < 0 || toIndex < 0 || m_DayStats.Count == 0)
            {
                return;
            }

            // The painter sizes the chart to the borders plus a whole number of pixels per day
            // and one spare pixel, so the day width is read back from the chart width.
            int periodPixels = (ChartPanel.Width - 2 * m_Painter.WidthBorder - 1) / m_DayStats.Count;
            if (periodPixels <= 0)
            {
                return;
            }
            int left = m_Painter.WidthBorder + 1 + fromIndex * periodPixels;
            int right = m_Painter.WidthBorder + 1 + (toIndex + 1) * periodPixels;

            int viewLeft = ChartHScrollBar.Value;
            int viewWidth = ChartScrollPanel.ClientSize.Width;
            // Scrolls only when the frame leaves the view, and then centres it.
            if (ChartHScrollBar.Visible && (left < viewLeft || right > viewLeft + viewWidth))
            {
                int newLeft = (left + right) / 2 - viewWidth / 2;
                int maxLeft = ChartHScrollBar.Maximum - ChartHScrollBar.LargeChange + 1;
                if (newLeft > maxLeft) newLeft = maxLeft;
                if (newLeft < 0) newLeft = 0;
                ChartHScrollBar.Value = newLeft;
            }
        }

        private void m_Account_OnChange()
        {
            m_StatsDirty = true;
            ChartPanel.Invalidate();
            buttonPanel.Invalidate();
        }

        private void m_Painter_OnPeriodClick(IPeriod period)
        {
            if (OnDateClick != null)
            {
                OnDateClick(period.FirstDate);
            }
        }

        private void CollapseButton_Click(object sender, EventArgs e)
        {
            Collapsed = !Collapsed;
        }

        private void ChartPanel_Paint(object sender, PaintEventArgs e)
        {
            if (m_StatsDirty)
            {
                recalcStats();
            }
            m_Painter.Paint(e.Graphics, e.ClipRectangle, m_DayStats);
        }

        private void ChartPanel_MouseMove(object sender, MouseEventArgs e)
        {
            m_Painter.ShowToolTipForXY(e.X, e.Y, chartToolTip);
        }

        private void ChartPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_Painter.HandleClick(e.X, e.Y);
            }
        }

        private void ChartPanel_Resize(object sender, EventArgs e)
        {
            updateScrollBar();
            // Layout scaling in InitializeComponent resizes the chart before the painter exists.
            if (m_Painter != null)
            {
                m_Painter.OnResize();
            }
        }

        private void ChartScrollPanel_Resize(object sender, EventArgs e)
        {
            updateScrollBar();
            ChartPanel.Invalidate();
        }

        /// <summary>
        /// The painter sets the chart's width from the visible width; when the days do not fit,
        /// the scroll bar below moves the chart sideways. The chart fills the height above it.
        /// </summary>
        private void updateScrollBar()
        {
            int viewWidth = ChartScrollPanel.ClientSize.Width;
            bool needed = ChartPanel.Width > viewWidth && viewWidth > 0;
            if (needed)
            {
                ChartHScrollBar.Maximum = ChartPanel.Width - 1;
                ChartHScrollBar.LargeChange = viewWidth;
                ChartHScrollBar.SmallChange = Math.Max(1, viewWidth / 20);
                int maxLeft = ChartHScrollBar.Maximum - ChartHScrollBar.LargeChange + 1;
                if (ChartHScrollBar.Value > maxLeft)
                {
                    ChartHScrollBar.Value = maxLeft;
                }
            }
            else if (ChartHScrollBar.Value != 0)
            {
                ChartHScrollBar.Value = 0;
            }
            ChartHScrollBar.Visible = needed;

            int height = ChartScrollPanel.ClientSize.Height - (needed ? ChartHScrollBar.Height : 0);
            ChartPanel.SetBounds(-ChartHScrollBar.Value, 0, ChartPanel.Width, Math.Max(height, 0));
        }

        private void ChartHScrollBar_ValueChanged(object sender, EventArgs e)
        {
            ChartPanel.Left = -ChartHScrollBar.Value;
        }

        private void buttonPanel_Paint(object sender, PaintEventArgs e)
        {
            // The legend sits right of the collapse button and takes the strip's height less a
            // margin.
            int maxY = buttonPanel.ClientSize.Height - 8;
            e.Graphics.TranslateTransform(0, 4);
            m_Painter.PaintLegend(e.Graphics, CollapseButton.Right + 12, maxY);
            e.Graphics.ResetTransform();
        }

        /// <summary>
        /// The chart surface, double-buffered so moving the grid frame does not flicker.
        /// </summary>
        internal class ChartSurface : Panel
        {
            public ChartSurface()
            {
                this.DoubleBuffered = true;
                this.ResizeRedraw = true;
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CashFlowPlanner.Model;

namespace JaldeTec.Forms
{
    /// <summary>
    /// The days on which a recurrence falls, one check box per day. Only BaseControl is shown,
    /// inside the recurrent dialog; the checked days are stored in the recurrence's Numbers.
    /// </summary>
    public partial class DaysForm : Form
    {
        /// <summary>
        /// Raised when the user checks or unchecks a day; not raised while Event2Form fills the
        /// boxes.
        /// </summary>
        public event EventHandler FormDataChanged;

        /// <summary>
        /// The box of each day, keyed by its number.
        /// </summary>
        private Dictionary<int, CheckBox> m_DayBoxes = new Dictionary<int, CheckBox>();
        private bool m_isFilling;

        public DaysForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the box of a day, after the boxes added before it.
        /// </summary>
        protected CheckBox addDayBox(int day, string text)
        {
            CheckBox box = new CheckBox();
            box.AutoSize = true;
            box.Name = "DayBox" + day;
            box.Tag = day;
            box.Text = text;
            box.UseVisualStyleBackColor = true;
            box.CheckedChanged += new EventHandler(DayBox_CheckedChanged);
            m_DayBoxes.Add(day, box);
            this.panel1.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The control holding the boxes, to be put into the host panel.
        /// </summary>
        public Control BaseControl
        {
            get { return this.panel1; }
        }

        /// <summary>
        /// Checks the days of the recurrence. Its Numbers fall back to the first date's day when
        /// none are stored.
        /// </summary>
        public void Event2Form(CFRecurrent i_event)
        {
            m_isFilling = true;
            try
            {
                foreach (CheckBox box in m_DayBoxes.Values)
                {
                    box.Checked = false;
                }
                if (i_event != null)
                {
                    foreach (int day in i_event.Numbers)
                    {
                        CheckBox box;
                        if (m_DayBoxes.TryGetValue(day, out box))
                        {
                            box.Checked = true;
                        }
                    }
                }
            }
            finally
            {
                m_isFilling = false;
            }
        }

        /// <summary>
        /// Stores the checked days as the recurrence's numbers. With no day checked none are
        /// stored, and the recurrence then falls on the day of its first date.
        /// </summary>
        public void Form2Event(CFRecurrent o_event)
        {
            o_event.ClearNumbers();
            foreach (KeyValuePair<int, CheckBox> item in m_DayBoxes)
            {
                if (item.Value.Checked)
                {
                    o_event.AddNumber(item.Key);
                }
            }
        }

        private void DayBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isFilling)
            {
                return;
            }
            if (FormDataChanged != null)
            {
                FormDataChanged(sender, e);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CashFlowPlanner.Model;
using CashFlowPlanner;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
    /// <summary>
    /// Dialog for defining an event
    /// </summary>
    public class EventForm : System.Windows.Forms.Form, IEditEventForm, IContentForm
    {
        /// <summary>
        /// The event we are defining
        /// </summary>
        private CFEvent m_Event;

        /// <summary>
        /// If our event is new, then this allows us to initialize the new event
        /// with the values of our recurrent event, instead of showing defaults.
        /// This is used by RecurrentEventForm - because it must be able to configure
        /// this form, then call form2Event to get the data, but it should not call .Event (which
        /// is set when we are editing.
        /// </summary>
        private CFEvent m_EventToCopy;

        EventFormBase m_BaseForm;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel InnerPanel;
        private System.Windows.Forms.Button RecurrentButton;
        public System.Windows.Forms.DateTimePicker DateBox;
        private System.Windows.Forms.Panel panel1;

        public EventForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Needs InitializeComponent to have run first, because it displays itself on
            // InnerPanel.
            m_BaseForm = new EventFormBase(this);
            m_BaseForm.DisplayOn(InnerPanel);
            // Enter and Escape go to the buttons of the embedded base form.
            AcceptButton = m_BaseForm.AcceptButton;
            CancelButton = m_BaseForm.CancelButton;
        }

        public EventFormBase BaseForm
        {
            get { return m_BaseForm; }
        }

        /// <summary>
        /// The event we are defining
        /// </summary>
        public CFEvent Event
        {
            get { return m_Event; }
            set { m_Event = value; }
        }

        /// <summary>
        /// If our event is new, then this allows us to initialize the new event
        /// with the values of our recurrent event, instead of showing defaults.
        /// This is used by RecurrentEventForm - because it must be able to configure
        /// this form, then call form2Event to get the data, but it should not call .Event (which
        /// is set when we are editing.
        /// </summary>
        public CFEvent EventToCopy
        {
            get { return m_EventToCopy; }
            set { m_EventToCopy = value; }
        }

        /// <summary>
        /// List of all available event types
        /// </summary>
        public CFEventTypeList TypeList
        {
            get { return m_BaseForm.TypeList; }
            set { m_BaseForm.TypeList = value; }
        }

        /// <summary>
        /// The complete list of available tags
        /// </summary>
        public TagSet AllTags
        {
            get { return m_BaseForm.AllTags; }
            set { m_BaseForm.AllTags = value; }
        }

        public bool ShowDialog(CFEventTypeList i_TypeList, TagSet i_AllTags, CashFlowPlanner.Undo.ICATCEditor cyridorEditor)
        {
            TypeList = i_TypeList;
            AllTags = i_AllTags;
            m_BaseForm.CYRIDOREditor = cyridorEditor;
            // True only when the form closed with OK, which FormClosing allows only after the
            // event passes CheckCorrectness.
            return ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// When it is time to show, copy our event in
        /// </summary>
        private void EventForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Runs before event2form so the base form is prepared before the event is copied
                // in.
                m_BaseForm.OnShow();
                event2form();
            }
        }

        public bool IsDeleteBoxChecked()
        {
            // Deleting only applies to an existing event, so a new one never reports the box as
            // checked.
            return m_BaseForm.IsDeleteBoxChecked() && (m_Event != null);
        }
        public void Form2Event(CFEvent o_event)
        {
            form2Event(o_event, false);
        }

        /// <summary>
        /// Scratch event used only for validation, so a failed check never changes the event being
        /// edited.
        /// </summary>
        private CFEvent m_EventChecker = new CFEvent();

        /// <summary>
        /// Copy the form into the new event
        /// </summary>
        /// <param name="o_event"></param>
        void form2Event(CFEvent o_event, bool isCheckingEvent = false)
        {
            // Only the date is kept; the picker's time of day is dropped.
            o_event.Date = DateBox.Value.Date;
            m_BaseForm.Form2Event(o_event, isCheckingEvent);
        }

        /// <summary>
        /// Copy the event into the form
        /// </summary>
        void event2form()
        {
            bool isNew = m_Event == null;

            // When adding, the values come from EventToCopy; if that is null too, defaults are
            // shown.
            CFEvent displayEvent = isNew ? m_EventToCopy : m_Event;

            m_BaseForm.Event2Form(displayEvent, isNew);

            // Set some data specific to this form
            if (isNew)
            {
                this.Text = CultResources.STR_AddNewEventTitle;
            }
            else
            {
                this.Text = CultResources.STR_EditEventTitle;
            }

            // Switching to a recurring event is offered only when adding.
            RecurrentButton.Visible = isNew;

            // Copy the event data into the form
            if (displayEvent == null)
            {
                this.DateBox.Value = DateUtil.Today;
            }
            else
            {
                this.DateBox.Value = displayEvent.Date;
            }

            // Used for one showing only, so a later showing of this same form starts from
            // defaults.
            EventToCopy = null;
        }

        /// <summary>
        /// If the form is closing, then add our new event to the model.
        /// </summary>
        private void EventForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                form2Event(m_EventChecker, true);

                string errorMessage = "";
                if (m_EventChecker.CheckCorrectness(ref errorMessage) == false)
                {
                    MessageBox.Show(errorMessage, CultResources.STR_ErrorEditingEvent,
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Keeps the dialog open with the entered values so the user can correct them.
                    e.Cancel = true;          // Don't allow dialog to close
                }
                else
                {
                    // If our event is new, create it
                    if (m_Event == null)
                    {
                        m_Event = new CFEvent();
                        form2Event(m_Event, false);
                    }
                }
            }
        }

        private void RecurrentButton_Click(object sender, EventArgs e)
        {
            // Closing with Cancel skips the correctness check and creates no event before the
            // recurring dialog takes over with this form.
            DialogResult = DialogResult.Cancel;
            Close();

            MainFormBase.Instance.EditFormsMgr.CallAddRecurrentDialog(this);
        }

        #region IEventForm

        public CFEventData EventData
        {
            get
            {
                // Null while a new event is being added.
                return m_Event;
            }
            set
            {
                // Throws InvalidCastException if the value is not a CFEvent.
                m_Event = (CFEvent)value;
            }
        }

        #endregion

        public void DisplayOn(Control i_ParentControl)
        {
            // Moves panel1, holding the date box and the inner panel, out of this form into the
            // given control.
            this.panel1.Parent = i_ParentControl;
        }

        public bool CanChangeAccount
        {
            get { return true; }
        }

        public TextBox AmountBox
        {
            get { return m_BaseForm.AmountBox; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventForm));
            this.DateBox = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.InnerPanel = new System.Windows.Forms.Panel();
            this.RecurrentButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DateBox
            // 
            resources.ApplyResources(this.DateBox, "DateBox");
            this.DateBox.Name = "DateBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "Plus.bmp");
            this.imageList1.Images.SetKeyName(1, "Minus.bmp");
            // 
            // InnerPanel
            // 
            resources.ApplyResources(this.InnerPanel, "InnerPanel");
            this.InnerPanel.Name = "InnerPanel";
            // 
            // RecurrentButton
            // 
            resources.ApplyResources(this.RecurrentButton, "RecurrentButton");
            this.RecurrentButton.FlatAppearance.BorderSize = 0;
            this.RecurrentButton.Name = "RecurrentButton";
            this.RecurrentButton.UseVisualStyleBackColor = true;
            this.RecurrentButton.Click += new System.EventHandler(this.RecurrentButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DateBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.InnerPanel);
            this.panel1.Controls.Add(this.RecurrentButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // EventForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.EventForm_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

/*
 * Provides a dialog for adding or editing a cash-flow event category, which is a name plus an
 * income or expense direction. The caller sets EventType (with an empty Name for a new category),
 * Direction and optionally TypeList, then shows the form. Each time the form becomes visible,
 * those values are copied into the controls. On OK, the input is validated and the name and
 * direction are written back. The caller then reads EventType, Direction and IsDeleteBoxChecked. A
 * static field holds the most recently constructed form so one instance can be reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CashFlowPlanner;
using CashFlowPlanner.Model;

namespace JaldeTec.Forms
{
    public class EventTypeForm : Form
    {
        /// <summary>
        /// The category shown in the dialog. After OK, its Name holds the entered text.
        /// </summary>
        private CFEventType m_EventType = null;
        /// <summary>
        /// Direction to preselect on show and, after OK, the direction the user chose. The category
        /// object itself does not store it.
        /// </summary>
        private CFDirection m_Direction = CFDirection.Income;
        /// <summary>
        /// List used for the duplicate-name check. When null, only the empty-name check applies.
        /// </summary>
        private CFEventTypeList m_TypeList = null;
        private static EventTypeForm ms_Instance = null;
 
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button DlgCancelButton;
        private System.Windows.Forms.Button DlgOkButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ExpenseRB;
        private System.Windows.Forms.RadioButton IncomeRB;
        private System.Windows.Forms.TextBox EventTypeBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private CheckBox DeleteBox;

        public EventTypeForm()
        {
            InitializeComponent();
            ms_Instance = this;
        }

        /// <summary>
        /// Returns the last constructed form, since the constructor also overwrites ms_Instance.
        /// </summary>
        public static EventTypeForm GetInstance()
        {
            // A form is created here only when no EventTypeForm has been constructed yet.
            if (ms_Instance == null)
            {
                ms_Instance = new EventTypeForm();
            }
            return ms_Instance;
        }

        public CFEventType EventType
        {
            get { return m_EventType; }
            set { m_EventType = value; }
        }
        public CFDirection Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }
        public CFEventTypeList TypeList
        {
            get { return m_TypeList; }
            set { m_TypeList = value; }
        }

        /// <summary>
        /// Reports the delete mark that the user set on an existing category. It is cleared each
        /// time the form is shown and is only visible in edit mode.
        /// </summary>
        public bool IsDeleteBoxChecked()
        {
            return DeleteBox.Checked;
        }

        /// <summary>
        /// On failure, sets o_errMsg to a localized message and returns false. On success, leaves
        /// o_errMsg unchanged. Only the exact empty string is rejected, so a name of spaces passes
        /// the first check.
        /// </summary>
        private bool formDataIsOk(ref string o_errMsg)
        {
            if (EventTypeBox.Text == "")
            {
                o_errMsg = CultResources.STR_ErrorNoEventType;
                return false;
            }
            if (TypeList != null)
            {
                // The lookup uses the direction picked in the dialog, so one name may exist once
                // under income and once under expense.
                CFEventType type = TypeList.FindEventType(getSelectedDir(),EventTypeBox.Text);
                // Finding the category being edited under its own name is no clash. The comparison
                // is by reference, so only another object counts as a duplicate.
                if ((type != null) && (type != m_EventType))
                {
                    o_errMsg = CultResources.STR_ErrorEventTypeExists;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The two radio buttons share one group box, so at most one is checked. When neither is
        /// checked, the result is Unknown.
        /// </summary>
        private CFDirection getSelectedDir()
        {
            CFDirection dir;
            if (IncomeRB.Checked)
            {
                dir = CFDirection.Income;
            }
            else if (ExpenseRB.Checked)
            {
                dir = CFDirection.Expense;
            }
            else
            {
                dir = CFDirection.Unknown;
            }
            return dir;
        }
        /// <summary>
        /// Runs only after formDataIsOk has passed. The name goes onto the category object, while
        /// the direction is kept on the form.
        /// </summary>
        private void form2Event()
        {
            if (m_EventType == null)
            {
                // A new category is created here. The caller reads it back through EventType, with
                // its direction kept separately in Direction.
                m_EventType = new CFEventType();
            }
            m_Direction = getSelectedDir();
            m_EventType.Name = EventTypeBox.Text;
        }

        /// <summary>
        /// Reads m_Direction and m_EventType and sets the title, the enabled state of the buttons
        /// and the visibility of the delete box to match add or edit mode.
        /// </summary>
        private void event2form()
        {
            if (m_Direction == CFDirection.Income)
            {
                IncomeRB.Checked = true;
            }
            else 
            {
                if (m_Direction == CFDirection.Expense)
                {
                    ExpenseRB.Checked = true;
                }
                else
                {
                    // Unknown leaves both buttons unchecked, and getSelectedDir then yields
                    // Unknown unless the user picks one.
                    IncomeRB.Checked = false;
                    ExpenseRB.Checked = false;
                }
            }
            // m_EventType must be set before the form is shown. An empty Name selects add mode.
            EventTypeBox.Text = m_EventType.Name;
            if (m_EventType.Name == "")
            {
                Text = CultResources.STR_AddEventTypeTitle;
                DeleteBox.Visible = false;
                IncomeRB.Enabled = true;
                ExpenseRB.Enabled = true;
            }
            else 
            {
                Text = CultResources.STR_EditEventTypeTitle;
                DeleteBox.Visible = true;
                // Direction is locked while editing, so only a new category can pick it.
                IncomeRB.Enabled = false;
                ExpenseRB.Enabled = false;
            }
        }

        private void EventTypeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is validated. Cancel closes without touching m_EventType or m_Direction.
            if (DialogResult == DialogResult.OK)
            {
                // formDataIsOk overwrites this value only when validation fails.
                string msg = "";
                if (formDataIsOk(ref msg))
                {
                    form2Event();
                }
                else
                {
                    MessageBox.Show(msg, CultResources.STR_Error, MessageBoxButtons.OK);
                    // Cancelling the close keeps the dialog open with the user's input, so the
                    // error can be corrected.
                    e.Cancel = true;
                }
            }
        }

        private void EventTypeForm_VisibleChanged(object sender, EventArgs e)
        {
            // The single instance is reused, so the controls are reloaded and the delete mark
            // cleared each time the form is shown.
            if (this.Visible)
            {
                event2form();
                // The delete mark is cleared after event2form, so a tick left from an earlier edit
                // never carries over.
                DeleteBox.Checked = false;
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form starts the close, which raises FormClosing, where
        /// validation decides whether the close goes ahead. Enter also reaches this handler through
        /// AcceptButton.
        /// </summary>
        private void DlgOkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The components container owns the image list used by the radio buttons.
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
        /// Builds the controls from the form's resources. It sets the Cancel button's DialogResult
        /// and makes it the form's CancelButton, so Esc closes without validation. It also wires
        /// FormClosing and VisibleChanged, which drive the load-and-validate cycle.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventTypeForm));
            this.DlgCancelButton = new System.Windows.Forms.Button();
            this.DlgOkButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ExpenseRB = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.IncomeRB = new System.Windows.Forms.RadioButton();
            this.EventTypeBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DeleteBox = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DlgCancelButton
            // 
            this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.DlgCancelButton, "DlgCancelButton");
            this.DlgCancelButton.Name = "DlgCancelButton";
            this.DlgCancelButton.UseVisualStyleBackColor = true;
            // 
            // DlgOkButton
            // 
            resources.ApplyResources(this.DlgOkButton, "DlgOkButton");
            this.DlgOkButton.Name = "DlgOkButton";
            this.DlgOkButton.UseVisualStyleBackColor = true;
            this.DlgOkButton.Click += new System.EventHandler(this.DlgOkButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ExpenseRB);
            this.groupBox1.Controls.Add(this.IncomeRB);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ExpenseRB
            // 
            resources.ApplyResources(this.ExpenseRB, "ExpenseRB");
            this.ExpenseRB.ImageList = this.imageList1;
            this.ExpenseRB.Name = "ExpenseRB";
            this.ExpenseRB.TabStop = true;
            this.ExpenseRB.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Plus.bmp");
            this.imageList1.Images.SetKeyName(1, "Munis.bmp");
            // 
            // IncomeRB
            // 
            resources.ApplyResources(this.IncomeRB, "IncomeRB");
            this.IncomeRB.ImageList = this.imageList1;
            this.IncomeRB.Name = "IncomeRB";
            this.IncomeRB.TabStop = true;
            this.IncomeRB.UseVisualStyleBackColor = true;
            // 
            // EventTypeBox
            // 
            resources.ApplyResources(this.EventTypeBox, "EventTypeBox");
            this.EventTypeBox.Name = "EventTypeBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DeleteBox
            // 
            resources.ApplyResources(this.DeleteBox, "DeleteBox");
            this.DeleteBox.Name = "DeleteBox";
            this.DeleteBox.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Plus.bmp");
            this.imageList1.Images.SetKeyName(1, "Munis.bmp");
            // 
            // EventTypeForm
            // 
            this.AcceptButton = this.DlgOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = DlgCancelButton;
            this.Controls.Add(this.DeleteBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.EventTypeBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.DlgCancelButton);
            this.Controls.Add(this.DlgOkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventTypeForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventTypeForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.EventTypeForm_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

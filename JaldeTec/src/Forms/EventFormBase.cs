/*
 * Builds the shared editor panel for one cash-flow event: an amount, an income or expense type
 * (or, on the transfer tab, a target account), a description and tags. A host form creates it with
 * itself as parent, moves panel1 into its own layout with DisplayOn, and sets TypeList, AllTags
 * and CYRIDOREditor. It then calls OnShow to bind the drop-downs before Event2Form fills the
 * controls from an event. Edits raise FormDataChanged, Form2Event writes the controls back into a
 * CFEventData, and OK sets the host's DialogResult. Tags are edited in a private TagSet until
 * Form2Event copies them out, while the amount filter and its re-entry flag are static and shared
 * by every box that uses them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using CashFlowPlanner.Model; // enums
using CashFlowPlanner.Utils;


namespace JaldeTec.Forms
{
    /// <summary>
    /// Summary description for as an EventForm property for Expense and Inconme.
    /// </summary>
    public class EventFormBase : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private Panel panel1;
        private System.Windows.Forms.RadioButton ExpenseRadioButton;
        private System.Windows.Forms.RadioButton IncomeRadioButton;
        private System.Windows.Forms.CheckBox DeleteBox;
        private System.Windows.Forms.Button DlgCancelButton;
        private System.Windows.Forms.Button DlgOkButton;
        private System.Windows.Forms.ComboBox ExpenseEventTypeBox;
        private System.Windows.Forms.ComboBox IncomeEventTypeBox;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox DescriptionBox;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox TagsBox;
        private System.Windows.Forms.ComboBox AddTagBox;
        private System.Windows.Forms.Button EditTagsButton;
        private System.Windows.Forms.Panel substratePanel2;
        private TabControl TabControlEventCategory;
        private TabPage TabSimpleEvent;
        private TabPage TabTransfer;
        private ComboBox TransferEventTypeBox;
        private Label label2;
        public TextBox AmountBox;
        /// <summary>
        /// Raised through SomeControl_DataChanged after amount, type, tag, delete-box or radio
        /// edits, so a host can react to unsaved changes.
        /// </summary>
        public event EventHandler  FormDataChanged;

        /// <summary>
        /// Read once, when the type is first used, from the culture of the thread that triggered
        /// it. RemoveNonDigits compares only its first character.
        /// </summary>
        private static string m_decimalPoint = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString();
        /// <summary>
        /// Caps digits after the decimal point in RemoveNonDigits; digits before the point are not
        /// limited by it.
        /// </summary>
        private static int    m_MAXDECIMALPLACES = 3;

        /// <summary>
        /// Working copy of the event's tags: filled by setTags, changed by the tag drop-down and
        /// tag dialog, and copied into the event by Form2Event.
        /// </summary>
        private TagSet m_TagsToEdit = new TagSet();        // New Tags that parent form or Transfer should get on Ok

        /// <summary>
        /// Reused list that showTargetAccountList refills and binds to TargetAccountComboBox.
        /// </summary>
        private IList<CFAccount>  m_targetAccountList = new List<CFAccount>();
        private Label CurrencyLabel;
        private System.Windows.Forms.Label targetAccountLabel;
        private ComboBox TargetAccountComboBox;
        private Label label3;
        private Label label8;
        public TextBox ExchangeRateBox;
        private Label TargetCurrencyLabel;
        private Label label7;
        public TextBox TargetAmountBox;
        private Label label4;
        private ImageList imageList2;
        private Label label9;
        /// <summary>
        /// Static re-entry guard for the static AmountBox_TextChanged, so it is shared by every
        /// form and box in the process.
        /// </summary>
        private static bool m_HandlingTextChanged = false;

        /// <summary>
        /// Must be set before OnShow, because initEventTypeDropDowns and callAddEventTypeDialog
        /// dereference it.
        /// </summary>
        private CFEventTypeList  m_TypeList;
        private TagSet           m_AllTags;

        /// <summary>
        /// Receives DialogResult.OK from DlgOkButton_Click, because the buttons are shown inside
        /// this host rather than in this form.
        /// </summary>
        private Form             m_ParentForm;          // The form that contains EventFormBase in a panel

        /// <summary>
        /// Used only by callAddEventTypeDialog to store a newly created event type.
        /// </summary>
        private CashFlowPlanner.Undo.ICATCEditor m_CyridorEditor;

        /// <summary>
        /// True only while OnShow rebinds the drop-downs, so AddTagBox_SelectedIndexChanged ignores
        /// the selection changes that binding and SelectedIndex = 0 fire.
        /// </summary>
        bool m_InitingForm = false; // this is quite a hack - trying to called the catched "SelectedIndex = 0"
                                    // above which would get called if items exist in the list. 
                                    // created this bool to smoke out and test later on.
        private bool m_ignoreSelectionChange = false;
        //----------------------------------------------------------------

        public EventFormBase(Form i_ParentForm)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Kept for DlgOkButton_Click; the constructor does nothing else with the parent.
            m_ParentForm = i_ParentForm;
            bool isFree = (CashFlowPlanner.App.CYRIDORApplication.TheInstance.IsFree);
            // In the free edition the transfer page is dropped. Flat, fixed-size tab headers one
            // pixel high then hide the tab strip, so only the simple event page shows.
            if(isFree)
            {
                // remove transfer tab
                TabControlEventCategory.TabPages.Remove(TabTransfer);
                TabControlEventCategory.Appearance = TabAppearance.FlatButtons;
                TabControlEventCategory.ItemSize = new System.Drawing.Size(0, 1);
                TabControlEventCategory.SizeMode = TabSizeMode.Fixed;
                
            }
        }

    //----------------------------------------------------------------

        public void DisplayOn(System.Windows.Forms.Control i_ParentControl)
        {
            // Reparents the whole visible panel into the host control. This form keeps owning the
            // controls' handlers and state while they appear inside the host.
            panel1.Parent = i_ParentControl;
        }

    //----------------------------------------------------------------
    #region Properties

        public CFEventTypeList TypeList
        { 
            // No null check: OnShow fails if this was not assigned first.
            get { return m_TypeList; }
            set { m_TypeList = value; } 
        }
    
        /// <summary>
        /// Must be set before OnShow. The tag dialog path copies edited tags back into this same
        /// object.
        /// </summary>
        public TagSet AllTags
        { 
            get { return m_AllTags; }
            set { m_AllTags = value; } 
        }

        /// <summary>
        /// Returns the live working set, not a copy, so callers see and can change the tags being
        /// edited.
        /// </summary>
        public TagSet Tags 
        { 
            get { return m_TagsToEdit; } 
        }

      
        /// <summary>
        /// Needed before a user adds a new event type from the type drop-downs.
        /// </summary>
        public CashFlowPlanner.Undo.ICATCEditor CYRIDOREditor
        {
            get { return m_CyridorEditor; }
            set { m_CyridorEditor = value; }
        }

    #endregion // Properties

    #region Exposed methods

        /// <summary>
        /// Always false for a new event, because Event2Form hides the box then and unchecks it on
        /// every call.
        /// </summary>
        public bool IsDeleteBoxChecked()
        {
            return DeleteBox.Checked;
        }

        public void OnShow()
        {
            // The flag is reset in finally so a failed binding can't leave tag selection
            // permanently ignored.
            m_InitingForm = true;
            try
            {
                initEventTypeDropDowns();
                initTagsDropDowns();
            }
            finally
            {
                m_InitingForm = false;
            }
            

            // Set after binding on every call; items are shown and compared by their Name
            // property.
            IncomeEventTypeBox.DisplayMember = "Name";
            ExpenseEventTypeBox.DisplayMember = "Name";
            TransferEventTypeBox.DisplayMember = "Name";
            IncomeEventTypeBox.ValueMember   = "Name";
            ExpenseEventTypeBox.ValueMember  = "Name";
            TransferEventTypeBox.ValueMember = "Name";
        }

    //----------------------------------------------------------------

        private void initEventTypeDropDowns()
        {
            // Clearing first makes each box re-read its list even when the same list object is
            // assigned again, as after callAddEventTypeDialog adds a type.
            IncomeEventTypeBox.DataSource = null;
            ExpenseEventTypeBox.DataSource = null;
            TransferEventTypeBox.DataSource = null;

            IncomeEventTypeBox.DataSource = m_TypeList.IncomeTypesToDisplay;
            ExpenseEventTypeBox.DataSource = m_TypeList.ExpenseTypesToDisplay;
            // The transfer box offers the expense types, matching Form2Event, which records a
            // transfer with Expense direction.
            TransferEventTypeBox.DataSource = m_TypeList.ExpenseTypesToDisplay;
        }

    //----------------------------------------------------------------

        private void initTagsDropDowns()
        {
            // Rebinds from m_AllTags and parks the box on item 0, which
            // AddTagBox_SelectedIndexChanged treats as "no choice". The list must hold at least
            // one item or SelectedIndex = 0 throws.
            AddTagBox.DataSource = null;
            AddTagBox.DataSource = m_AllTags.TagListForDropDown;
            AddTagBox.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Display the available Target Accounts for a Transfer Event
        /// </summary>
        private void showTargetAccountList()
        {
            // Suppresses TargetAccountComboBox_SelectedIndexChanged while the list is cleared,
            // refilled and rebound, so the interim selections don't rewrite the currency label or
            // exchange rate.
            m_ignoreSelectionChange = true;
            try
            {
                TargetAccountComboBox.DataSource  = null;

                // Refills m_targetAccountList in place from the active plan, passing the plan's
                // active account.
                MainFormBase.Instance.ActivePlan.GetAccountList(m_targetAccountList, true, 
                                                                MainFormBase.Instance.ActivePlan.ActiveAccount);

                TargetAccountComboBox.DataSource  = m_targetAccountList; 
                // No ValueMember is set, so SelectedValue returns the account object itself, which
                // selectedTargetAccount relies on.
                TargetAccountComboBox.DisplayMember = "DisplayName";
            }
            finally
            {
                m_ignoreSelectionChange = false;
            }
        }

        /// <summary>
        /// Copies control values from another instance. Selections by item only take effect if this
        /// form's drop-downs hold the same item objects.
        /// </summary>
        public void CopyFrom(EventFormBase otherForm)
        {
            AmountBox.Text = otherForm.AmountBox.Text;
            // Radio buttons go first because their CheckedChanged handlers clear the opposite type
            // box. The SelectedItem assignments that follow then set both boxes.
            IncomeRadioButton.Checked = otherForm.IncomeRadioButton.Checked;
            ExpenseRadioButton.Checked = otherForm.ExpenseRadioButton.Checked;
            IncomeEventTypeBox.SelectedItem = otherForm.IncomeEventTypeBox.SelectedItem;
            ExpenseEventTypeBox.SelectedItem = otherForm.ExpenseEventTypeBox.SelectedItem;
            DescriptionBox.Text = otherForm.DescriptionBox.Text;
            // Copies into this form's own tag set rather than taking the other form's set, then
            // refreshes the read-only display.
            Tags.CopyFrom(otherForm.Tags);
            TagsBox.Text = Tags.ToString();
            TransferEventTypeBox.SelectedItem = otherForm.TransferEventTypeBox.SelectedItem;
            TargetAccountComboBox.SelectedItem = otherForm.TargetAccountComboBox.SelectedItem;
            TargetAmountBox.Text = otherForm.TargetAmountBox.Text;
            ExchangeRateBox.Text = otherForm.ExchangeRateBox.Text;
        }

        //----------------------------------------------------------------
        
        public void Form2Event(CFEventData o_event, bool isCheckingEvent =false)
        {
            // Amount, description and tags are written for every tab; the type, direction and
            // account depend on the tab and radio state below.
            o_event.AmountEditString = AmountBox.Text;
            o_event.Description = DescriptionBox.Text;
            o_event.Tags.CopyFrom(m_TagsToEdit);
            // With neither radio checked the event gets a null type and Unknown direction, which
            // callers can use to detect an incomplete entry.
            if (TabControlEventCategory.SelectedTab == TabSimpleEvent)
            {
                if (IncomeRadioButton.Checked)
                {
                    o_event.EventType = (CFEventType) IncomeEventTypeBox.SelectedItem;
                    o_event.Direction = CFDirection.Income;
                }
                else if (ExpenseRadioButton.Checked)
                {
                    o_event.EventType = (CFEventType) ExpenseEventTypeBox.SelectedItem;
                    o_event.Direction = CFDirection.Expense;
                }
                else
                {
                    o_event.EventType = null;
                    o_event.Direction = CFDirection.Unknown;
                }
                // When isCheckingEvent is true the event keeps whatever account it already has.
                if (!isCheckingEvent)
                {
                    o_event.Account = MainFormBase.Instance.ActivePlan.ActiveAccount;
                }
            }
            // A transfer with no target account selected leaves type, direction and accounts
            // untouched, so only the common fields above change.
            if (TabControlEventCategory.SelectedTab == TabTransfer && selectedTargetAccount != null)
            {
                o_event.EventType = (CFEventType)TransferEventTypeBox.SelectedItem;
                o_event.Direction = CFDirection.Expense;
                if (!isCheckingEvent)
                {
                    o_event.Account = MainFormBase.Instance.ActivePlan.ActiveAccount;
                }
                o_event.TransferAccount = selectedTargetAccount;
            }
        }
        
        //----------------------------------------------------------------

        public void Event2Form(CFEventData i_Event, bool i_bNew)
        {
            // The delete option is offered only when editing an existing event, and always starts
            // unchecked.
            DeleteBox.Visible = !i_bNew;
            DeleteBox.Checked = false;

            if (i_Event == null) // set event form to defaults for new event
            {
                AmountBox.Text = "";
                // The currency label stays blank in the free edition.
                CurrencyLabel.Text = CashFlowPlanner.App.CYRIDORApplication.TheInstance.IsFree ? "" : MainFormBase.Instance.ActiveAccount.CurrencyCode;
                IncomeRadioButton.Checked = false;
                ExpenseRadioButton.Checked = false;
                // Restores the editable background that the radio handlers switch to the form
                // colour when the other direction is chosen.
                ExpenseEventTypeBox.BackColor = DescriptionBox.BackColor;
                // Both type boxes must already hold items, which OnShow ensures, or SelectedIndex
                // = 0 throws.
                IncomeEventTypeBox.SelectedIndex = 0;
                ExpenseEventTypeBox.SelectedIndex = 0;
                DescriptionBox.Text = "";
                m_TagsToEdit.Clear();
                TagsBox.Text = "";

                TargetAccountComboBox.SelectedItem = MainFormBase.Instance.ActiveAccount;
                TargetAmountBox.Text = "";
                ExchangeRateBox.Text = "";
            } else
            {
                // Switches the application's active account to the event's account. Later steps
                // read it, so this must come before showTargetAccountList and the SelectedItem
                // assignment further down.
                MainFormBase.Instance.ActiveAccount = i_Event.Account;
                AmountBox.Text = i_Event.AmountEditString;
                CurrencyLabel.Text = CashFlowPlanner.App.CYRIDORApplication.TheInstance.IsFree ? "" : i_Event.Account.CurrencyCode;
                // Only Income and Expense select a radio; any other direction leaves the radios
                // and type boxes as they were.
                selectEventType(i_Event.Direction, i_Event.EventType);
                DescriptionBox.Text = i_Event.Description;

                // Copies the event's tags into the working set, so edits don't touch the event
                // until Form2Event.
                setTags(i_Event.Tags);

                if (i_Event.IsTransferSource)
                {
                    // The target list is rebuilt on this path only, after the active account was
                    // switched above, so selection can then find the event's transfer account.
                    showTargetAccountList();
                    TabControlEventCategory.SelectedTab = TabTransfer;
                    TargetAccountComboBox.SelectedItem = i_Event.TransferAccount;
                    // The event type's string form selects the matching entry in this DropDownList
                    // box.
                    TransferEventTypeBox.Text = (string) i_Event.EventType;
                    TargetCurrencyLabel.Text = i_Event.TransferAccount.CurrencyCode;
                    TargetAmountBox.Text = "";
                    ExchangeRateBox.Text = "";

                }
                else 
                {
                    TabControlEventCategory.SelectedTab = TabSimpleEvent;
                    TargetAccountComboBox.SelectedItem = MainFormBase.Instance.ActiveAccount;
                    TargetAmountBox.Text = "";
                    ExchangeRateBox.Text = "";
                }
            }
        }

		//----------------------------------------------------------------

        private void selectEventType(CFDirection  i_dir, CFEventType i_etype)
        {
            // Checking the radio first lets its handler clear the opposite box. The chosen box is
            // then set by text, and the other box is parked on its first item.
            if (i_dir == CFDirection.Income)  // set income type as selected
            {
                IncomeRadioButton.Checked = true;
                IncomeEventTypeBox.Text = (string) i_etype;
                ExpenseEventTypeBox.SelectedIndex = 0;
            }
            else if (i_dir == CFDirection.Expense)
            {
                ExpenseRadioButton.Checked = true;
                IncomeEventTypeBox.SelectedIndex = 0;
                ExpenseEventTypeBox.Text = (string) i_etype;
            }
        }

    //----------------------------------------------------------------

        private void setTags(TagSet tags)
        {
            // Copies the given tags rather than keeping a reference to them.
            m_TagsToEdit.CopyFrom(tags);
            TagsBox.Text = m_TagsToEdit.ToString();
        }

    #endregion // Exposed methods

    #region GUI events

        /// <summary>
        /// Clicking, pressing a mouse button in, or tabbing into a type box checks its direction
        /// radio. The radio handler then enables that box and clears the other one.
        /// </summary>
        private void IncomeEventTypeBox_Click(object sender, System.EventArgs e)
        {
            IncomeRadioButton.Checked = true;
        }

        //----------------------------------------------------------------

        private void IncomeEventTypeBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            IncomeRadioButton.Checked = true;
        }

        //----------------------------------------------------------------

        private void IncomeEventTypeBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            IncomeRadioButton.Checked = true;
        }

        //----------------------------------------------------------------

        private void ExpenseEventTypeBox_Click(object sender, System.EventArgs e)
        {
            ExpenseRadioButton.Checked = true;
        }

        //----------------------------------------------------------------

        private void IncomeEventTypeBox_DropDown(object sender, System.EventArgs e)
        {
            // Repaints the box immediately before its list opens, so its background colour is
            // current.
            IncomeEventTypeBox.Invalidate();
            IncomeEventTypeBox.Update();
        }

        //----------------------------------------------------------------

        private void ExpenseEventTypeBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ExpenseRadioButton.Checked = true;
        }

        //----------------------------------------------------------------

        private void ExpenseEventTypeBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            ExpenseRadioButton.Checked = true;
        }

        //----------------------------------------------------------------

        private void ExpenseEventTypeBox_DropDown(object sender, System.EventArgs e)
        {
            ExpenseEventTypeBox.Invalidate();
            ExpenseEventTypeBox.Update();
        }

        //----------------------------------------------------------------

        private void IncomeRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Also wired to the button's Click event, so it runs again when an already checked
            // radio is clicked. The chosen side gets the editable background and tab stops, the
            // other side is greyed, cleared and skipped by Tab, and FormDataChanged is raised.
            if (IncomeRadioButton.Checked)
            {
                IncomeEventTypeBox.BackColor = DescriptionBox.BackColor;
                IncomeEventTypeBox.Invalidate();
                IncomeEventTypeBox.Update();
                ExpenseEventTypeBox.BackColor = this.BackColor;
                ExpenseEventTypeBox.Text = "";
                IncomeRadioButton.TabStop = true;
                IncomeEventTypeBox.TabStop = true;
                ExpenseRadioButton.TabStop = false;
                ExpenseEventTypeBox.TabStop = false;
                SomeControl_DataChanged(sender, e);
            }
        }

        //----------------------------------------------------------------

        private void ExpenseRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirror of IncomeRadioButton_CheckedChanged for the expense side, including the extra
            // call through Click.
            if (ExpenseRadioButton.Checked)
            {
                ExpenseEventTypeBox.BackColor = DescriptionBox.BackColor;
                ExpenseEventTypeBox.Invalidate();
                ExpenseEventTypeBox.Update();
                IncomeEventTypeBox.BackColor = this.BackColor;
                IncomeEventTypeBox.Text = "";
                ExpenseRadioButton.TabStop = true;
                ExpenseEventTypeBox.TabStop = true;
                IncomeRadioButton.TabStop = false;
                IncomeEventTypeBox.TabStop = false;
                SomeControl_DataChanged(sender, e);
            }
        }

        //----------------------------------------------------------------

        private void DlgOkButton_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on the modal host closes it with OK; this form itself is not
            // closed here.
            m_ParentForm.DialogResult = DialogResult.OK;
        }

    #endregion // GUI events

    #region static utils

        /// <summary>
        /// Keeps digits and at most one decimal point, either '.' or the culture separator, and
        /// drops every other character. Digits stop being accepted once three follow the point. For
        /// example "1.2.3" keeps '1', '.', '2', skips the second '.', keeps '3' and gives "1.23",
        /// while "12.34567" gives "12.345".
        /// </summary>
        public static string RemoveNonDigits(string text)
        {
            StringBuilder amountText = new StringBuilder();
            bool charAfterPoint = false;
            int decimalPlaces = 0;
            foreach (char c in text)
            {
                if (Char.IsDigit(c) && decimalPlaces < m_MAXDECIMALPLACES)
                {
                    amountText.Append(c);
                    if (charAfterPoint)
                        decimalPlaces += 1;
                }
                else if (c == m_decimalPoint[0] || c == '.')
                {
                    if (!charAfterPoint)
                    {
                        amountText.Append(c);
                        charAfterPoint = true;
                    }
                }
            }

            return amountText.ToString();
        }

        //----------------------------------------------------------------

        public static void AmountBox_TextChanged(TextBox amountBox)
        {
            // Assigning Text below raises TextChanged again; the shared flag makes that nested
            // call return at once.
            if (m_HandlingTextChanged)
            {
                return;
            }
            try
            {
                m_HandlingTextChanged = true;
                // Assigning Text moves the caret to 0. If it was further right it is put one place
                // left, assuming one character was removed: typing 'x' after "12" (caret 3) yields
                // "12" with the caret at 2.
                int pos = amountBox.SelectionStart;
                amountBox.Text = RemoveNonDigits(amountBox.Text);
                if (amountBox.SelectionStart == 0 && pos > 0)
                {
                    amountBox.SelectionStart = pos - 1;
                }
            }
            finally
            {
                m_HandlingTextChanged = false;
            }
        }
    #endregion // utils

        private void SomeControl_DataChanged(object sender, System.EventArgs e)
        {
            // Does nothing when no handler is attached. Also wired directly to
            // DeleteBox.CheckedChanged.
            if (FormDataChanged != null)
            {
                FormDataChanged(sender, e);
            }
        }

        private void IncomeEventTypeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike AddTagBox, this handler does not check m_InitingForm, so it also runs while
            // the box is rebound.
            CFEventType eventType = (CFEventType) IncomeEventTypeBox.SelectedItem;
            // Selecting the sentinel entry opens the new-type dialog. On anything but OK the box
            // falls back to its first item, and FormDataChanged is raised either way.
            if (eventType == CFEventTypeList.AddNewEventType)
            {
                DialogResult r = callAddEventTypeDialog(CFDirection.Income);
                if (r != DialogResult.OK)
                {
                    IncomeEventTypeBox.SelectedIndex = 0; // Not particularly satisfying.
                }
            }
            SomeControl_DataChanged(sender, e);
        }

        private void ExpenseEventTypeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CFEventType eventType = (CFEventType) ExpenseEventTypeBox.SelectedItem;
            if (eventType == CFEventTypeList.AddNewEventType)
            {
                DialogResult r = callAddEventTypeDialog(CFDirection.Expense);
                if (r != DialogResult.OK)
                {
                    ExpenseEventTypeBox.SelectedIndex = 0; // Not particularly satisfying.
                }
            }
            SomeControl_DataChanged(sender, e);
        }

        /// <summary>
        /// The dialog instance comes from GetInstance, so EventType is reset on every call.
        /// CYRIDOREditor must be set before a type is added. Rebinding comes before selectEventType so
        /// the new type is in the list to be selected.
        /// </summary>
        private DialogResult callAddEventTypeDialog(CFDirection i_dir)
        {
            // GetInstance supplies the dialog; it is primed with an empty type, the requested
            // direction and this form's type list.
            EventTypeForm form = EventTypeForm.GetInstance();
            
            form.EventType = new CFEventType(""); // a new empty event type
            form.Direction = i_dir;
            form.TypeList  = m_TypeList;

            DialogResult r = form.ShowDialog();

            if (r == DialogResult.OK)
            {
                // Stores the type and direction as the dialog left them, then rebinds so the new
                // entry can be selected.
                m_CyridorEditor.AddEventType(form.Direction, form.EventType);

                // sort and update form DropDown of event types

                initEventTypeDropDowns();
                selectEventType(form.Direction, form.EventType);
            }

            return r;
        }
        
        //----------------------------------------------------------------

        private DialogResult callSelectTagsDialog()
        {
            // The dialog gets the working tag set and the full tag set. Only on OK are the results
            // copied back and the drop-down rebound.
            EditTagsForm form = EditTagsForm.GetInstance();
            
            form.Tags = m_TagsToEdit;
            form.AllTags = m_AllTags;

            DialogResult r = form.ShowDialog();
            if (r == DialogResult.OK)
            {
                m_AllTags.CopyFrom(form.AllTags);
                setTags(form.Tags);

                // This rebinding sets AddTagBox to index 0 without m_InitingForm, and
                // AddTagBox_SelectedIndexChanged returns early at index 0.
                initTagsDropDowns();    // Add to AddTagBox

                // Raised with null sender and arguments, so FormDataChanged handlers must not rely
                // on either.
                SomeControl_DataChanged(null,null);
            }

            return r;
        }
        
        //----------------------------------------------------------------

        private void EditTagsButton_Click(object sender, EventArgs e)
        {
            callSelectTagsDialog();
        }
        
        //----------------------------------------------------------------

        private void AddTagBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, so rebinding and the resets below (which return to 0)
            // stop here.
            if (m_InitingForm) 
                return;
            if (AddTagBox.SelectedItem == null)
                return;
            if (AddTagBox.SelectedIndex == 0)
                return;

            
            string selectedString = AddTagBox.SelectedItem.ToString() ;
            // The special "new tag" entry opens the tag dialog instead of adding itself as a tag.
            if ( selectedString == TagSet.NewTagItemText)
            {
                callSelectTagsDialog();
                AddTagBox.SelectedIndex = 0;
                return;
            }
            if (AddTagBox.SelectedIndex != 0)
            {
                // Drop-down items are used as tag strings. After adding, the box returns to the
                // placeholder so the same tag can be picked again.
                m_TagsToEdit.AddTag((string)AddTagBox.SelectedItem);
                TagsBox.Text = m_TagsToEdit.ToString();
                AddTagBox.SelectedIndex = 0; // work around bug in purely managed combobox
                SomeControl_DataChanged(sender, e);
            }
        }

        private void AmountBox_TextChanged(object sender, EventArgs e)
        {
            // The filter's own Text assignment re-enters this handler. The static guard stops the
            // second filtering pass but not the notification, so subscribers may get
            // FormDataChanged twice for one edit.
            AmountBox_TextChanged(AmountBox);
            SomeControl_DataChanged(sender,e);
        }

    #region For accounts

        //
        // An ito to get the account object bound to the selected item in the combo box
        //
        CFAccount selectedTargetAccount
        {
            // Returns null when nothing is selected, which Form2Event uses to skip transfer
            // fields.
            get
            {
                if (TargetAccountComboBox.SelectedItem != null)
                {
                    return (CFAccount) TargetAccountComboBox.SelectedValue;
                }
                return null;
            }
        }

		//----------------------------------------------------------------

        private void TargetAccountComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Set by showTargetAccountList while the list is rebound.
            if (m_ignoreSelectionChange)
            {
                return;
            }

           // A selected target shows its currency. With no selection, both the label and any
           // entered exchange rate are cleared.
           if (TargetAccountComboBox.SelectedItem != null)
           {
               TargetCurrencyLabel.Text = selectedTargetAccount.CurrencyCode;
           }
           else
           {
               TargetCurrencyLabel.Text = "";
               ExchangeRateBox.Text = "";
           }
        }
    #endregion // For account

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container that owns the image lists.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. Each radio's Click is also wired to its CheckedChanged handler,
        /// DeleteBox.CheckedChanged is wired to SomeControl_DataChanged, and panel1 starts inside
        /// substratePanel2 until DisplayOn moves it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventFormBase));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.CurrencyLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AmountBox = new System.Windows.Forms.TextBox();
            this.TabControlEventCategory = new System.Windows.Forms.TabControl();
            this.TabSimpleEvent = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.ExpenseEventTypeBox = new System.Windows.Forms.ComboBox();
            this.IncomeEventTypeBox = new System.Windows.Forms.ComboBox();
            this.ExpenseRadioButton = new System.Windows.Forms.RadioButton();
            this.IncomeRadioButton = new System.Windows.Forms.RadioButton();
            this.TabTransfer = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.ExchangeRateBox = new System.Windows.Forms.TextBox();
            this.TargetCurrencyLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.TargetAmountBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TargetAccountComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TransferEventTypeBox = new System.Windows.Forms.ComboBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.AddTagBox = new System.Windows.Forms.ComboBox();
            this.EditTagsButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.TagsBox = new System.Windows.Forms.TextBox();
            this.DlgOkButton = new System.Windows.Forms.Button();
            this.DeleteBox = new System.Windows.Forms.CheckBox();
            this.DlgCancelButton = new System.Windows.Forms.Button();
            this.DescriptionBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.substratePanel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.TabControlEventCategory.SuspendLayout();
            this.TabSimpleEvent.SuspendLayout();
            this.TabTransfer.SuspendLayout();
            this.substratePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Plus.bmp");
            this.imageList1.Images.SetKeyName(1, "Munis.bmp");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.CurrencyLabel);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.AmountBox);
            this.panel1.Controls.Add(this.TabControlEventCategory);
            this.panel1.Controls.Add(this.AddTagBox);
            this.panel1.Controls.Add(this.EditTagsButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TagsBox);
            this.panel1.Controls.Add(this.DlgOkButton);
            this.panel1.Controls.Add(this.DeleteBox);
            this.panel1.Controls.Add(this.DlgCancelButton);
            this.panel1.Controls.Add(this.DescriptionBox);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Name = "panel1";
            // 
            // CurrencyLabel
            // 
            resources.ApplyResources(this.CurrencyLabel, "CurrencyLabel");
            this.CurrencyLabel.Name = "CurrencyLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // AmountBox
            // 
            resources.ApplyResources(this.AmountBox, "AmountBox");
            this.AmountBox.Name = "AmountBox";
            this.AmountBox.TextChanged += new System.EventHandler(this.AmountBox_TextChanged);
            // 
            // TabControlEventCategory
            // 
            resources.ApplyResources(this.TabControlEventCategory, "TabControlEventCategory");
            this.TabControlEventCategory.Controls.Add(this.TabSimpleEvent);
            this.TabControlEventCategory.Controls.Add(this.TabTransfer);
            this.TabControlEventCategory.ImageList = this.imageList2;
            this.TabControlEventCategory.Name = "TabControlEventCategory";
            this.TabControlEventCategory.SelectedIndex = 0;
            // 
            // TabSimpleEvent
            // 
            resources.ApplyResources(this.TabSimpleEvent, "TabSimpleEvent");
            this.TabSimpleEvent.Controls.Add(this.label9);
            this.TabSimpleEvent.Controls.Add(this.ExpenseEventTypeBox);
            this.TabSimpleEvent.Controls.Add(this.IncomeEventTypeBox);
            this.TabSimpleEvent.Controls.Add(this.ExpenseRadioButton);
            this.TabSimpleEvent.Controls.Add(this.IncomeRadioButton);
            this.TabSimpleEvent.Name = "TabSimpleEvent";
            this.TabSimpleEvent.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // ExpenseEventTypeBox
            // 
            resources.ApplyResources(this.ExpenseEventTypeBox, "ExpenseEventTypeBox");
            this.ExpenseEventTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExpenseEventTypeBox.FormattingEnabled = true;
            this.ExpenseEventTypeBox.Name = "ExpenseEventTypeBox";
            this.ExpenseEventTypeBox.DropDown += new System.EventHandler(this.ExpenseEventTypeBox_DropDown);
            this.ExpenseEventTypeBox.SelectedIndexChanged += new System.EventHandler(this.ExpenseEventTypeBox_SelectedIndexChanged);
            this.ExpenseEventTypeBox.Click += new System.EventHandler(this.ExpenseEventTypeBox_Click);
            this.ExpenseEventTypeBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExpenseEventTypeBox_MouseDown);
            this.ExpenseEventTypeBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ExpenseEventTypeBox_PreviewKeyDown);
            // 
            // IncomeEventTypeBox
            // 
            resources.ApplyResources(this.IncomeEventTypeBox, "IncomeEventTypeBox");
            this.IncomeEventTypeBox.BackColor = System.Drawing.SystemColors.Window;
            this.IncomeEventTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IncomeEventTypeBox.FormattingEnabled = true;
            this.IncomeEventTypeBox.Name = "IncomeEventTypeBox";
            this.IncomeEventTypeBox.DropDown += new System.EventHandler(this.IncomeEventTypeBox_DropDown);
            this.IncomeEventTypeBox.SelectedIndexChanged += new System.EventHandler(this.IncomeEventTypeBox_SelectedIndexChanged);
            this.IncomeEventTypeBox.Click += new System.EventHandler(this.IncomeEventTypeBox_Click);
            this.IncomeEventTypeBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IncomeEventTypeBox_MouseDown);
            this.IncomeEventTypeBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.IncomeEventTypeBox_PreviewKeyDown);
            // 
            // ExpenseRadioButton
            // 
            resources.ApplyResources(this.ExpenseRadioButton, "ExpenseRadioButton");
            this.ExpenseRadioButton.ImageList = this.imageList1;
            this.ExpenseRadioButton.Name = "ExpenseRadioButton";
            this.ExpenseRadioButton.UseVisualStyleBackColor = true;
            this.ExpenseRadioButton.CheckedChanged += new System.EventHandler(this.ExpenseRadioButton_CheckedChanged);
            this.ExpenseRadioButton.Click += new System.EventHandler(this.ExpenseRadioButton_CheckedChanged);
            // 
            // IncomeRadioButton
            // 
            resources.ApplyResources(this.IncomeRadioButton, "IncomeRadioButton");
            this.IncomeRadioButton.ImageList = this.imageList1;
            this.IncomeRadioButton.Name = "IncomeRadioButton";
            this.IncomeRadioButton.UseVisualStyleBackColor = true;
            this.IncomeRadioButton.CheckedChanged += new System.EventHandler(this.IncomeRadioButton_CheckedChanged);
            this.IncomeRadioButton.Click += new System.EventHandler(this.IncomeRadioButton_CheckedChanged);
            // 
            // TabTransfer
            // 
            resources.ApplyResources(this.TabTransfer, "TabTransfer");
            this.TabTransfer.Controls.Add(this.label8);
            this.TabTransfer.Controls.Add(this.ExchangeRateBox);
            this.TabTransfer.Controls.Add(this.TargetCurrencyLabel);
            this.TabTransfer.Controls.Add(this.label7);
            this.TabTransfer.Controls.Add(this.TargetAmountBox);
            this.TabTransfer.Controls.Add(this.label4);
            this.TabTransfer.Controls.Add(this.TargetAccountComboBox);
            this.TabTransfer.Controls.Add(this.label3);
            this.TabTransfer.Controls.Add(this.TransferEventTypeBox);
            this.TabTransfer.Name = "TabTransfer";
            this.TabTransfer.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ExchangeRateBox
            // 
            resources.ApplyResources(this.ExchangeRateBox, "ExchangeRateBox");
            this.ExchangeRateBox.Name = "ExchangeRateBox";
            // 
            // TargetCurrencyLabel
            // 
            resources.ApplyResources(this.TargetCurrencyLabel, "TargetCurrencyLabel");
            this.TargetCurrencyLabel.Name = "TargetCurrencyLabel";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // TargetAmountBox
            // 
            resources.ApplyResources(this.TargetAmountBox, "TargetAmountBox");
            this.TargetAmountBox.Name = "TargetAmountBox";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TargetAccountComboBox
            // 
            resources.ApplyResources(this.TargetAccountComboBox, "TargetAccountComboBox");
            this.TargetAccountComboBox.FormattingEnabled = true;
            this.TargetAccountComboBox.Name = "TargetAccountComboBox";
            this.TargetAccountComboBox.SelectedIndexChanged += new System.EventHandler(this.TargetAccountComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // TransferEventTypeBox
            // 
            resources.ApplyResources(this.TransferEventTypeBox, "TransferEventTypeBox");
            this.TransferEventTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TransferEventTypeBox.FormattingEnabled = true;
            this.TransferEventTypeBox.Name = "TransferEventTypeBox";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "_active_ PlusMinus.bmp");
            this.imageList2.Images.SetKeyName(1, "Next_16x16.png");
            // 
            // AddTagBox
            // 
            resources.ApplyResources(this.AddTagBox, "AddTagBox");
            this.AddTagBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddTagBox.FormattingEnabled = true;
            this.AddTagBox.Name = "AddTagBox";
            this.AddTagBox.SelectedIndexChanged += new System.EventHandler(this.AddTagBox_SelectedIndexChanged);
            // 
            // EditTagsButton
            // 
            resources.ApplyResources(this.EditTagsButton, "EditTagsButton");
            this.EditTagsButton.Image = global::JaldeTec.Properties.Resources.Modify;
            this.EditTagsButton.Name = "EditTagsButton";
            this.EditTagsButton.UseVisualStyleBackColor = true;
            this.EditTagsButton.Click += new System.EventHandler(this.EditTagsButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // TagsBox
            // 
            resources.ApplyResources(this.TagsBox, "TagsBox");
            this.TagsBox.Name = "TagsBox";
            this.TagsBox.ReadOnly = true;
            // 
            // DlgOkButton
            // 
            resources.ApplyResources(this.DlgOkButton, "DlgOkButton");
            this.DlgOkButton.Name = "DlgOkButton";
            this.DlgOkButton.UseVisualStyleBackColor = true;
            this.DlgOkButton.Click += new System.EventHandler(this.DlgOkButton_Click);
            // 
            // DeleteBox
            // 
            resources.ApplyResources(this.DeleteBox, "DeleteBox");
            this.DeleteBox.Name = "DeleteBox";
            this.DeleteBox.UseVisualStyleBackColor = true;
            this.DeleteBox.CheckedChanged += new System.EventHandler(this.SomeControl_DataChanged);
            // 
            // DlgCancelButton
            // 
            resources.ApplyResources(this.DlgCancelButton, "DlgCancelButton");
            this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DlgCancelButton.Name = "DlgCancelButton";
            this.DlgCancelButton.UseVisualStyleBackColor = true;
            // 
            // DescriptionBox
            // 
            resources.ApplyResources(this.DescriptionBox, "DescriptionBox");
            this.DescriptionBox.Name = "DescriptionBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // substratePanel2
            // 
            resources.ApplyResources(this.substratePanel2, "substratePanel2");
            this.substratePanel2.Controls.Add(this.panel1);
            this.substratePanel2.Name = "substratePanel2";
            // 
            // EventFormBase
            // 
            this.AcceptButton = this.DlgOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DlgCancelButton;
            this.Controls.Add(this.substratePanel2);
            this.Name = "EventFormBase";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.TabControlEventCategory.ResumeLayout(false);
            this.TabSimpleEvent.ResumeLayout(false);
            this.TabSimpleEvent.PerformLayout();
            this.TabTransfer.ResumeLayout(false);
            this.TabTransfer.PerformLayout();
            this.substratePanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


		#endregion
		
    }
}

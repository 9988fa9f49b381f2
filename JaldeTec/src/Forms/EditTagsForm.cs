using System;
using System.Windows.Forms;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
	/// <summary>
	/// Dialog for editing a set of tags
	/// </summary>
	public class EditTagsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Singleton instance of this form
		/// </summary>
		private static EditTagsForm ms_Instance;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckedListBox CheckBoxList;
		private System.Windows.Forms.Button AddTagButton;
		private System.Windows.Forms.TextBox NewTagBox;
		private System.Windows.Forms.Button DlgOkButton;
		private System.Windows.Forms.Button DlgCancelButton;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Get the singleton instance
		/// </summary>
		/// <returns>The instance</returns>
		public static EditTagsForm GetInstance()
		{
			// Created on the first call and reused afterwards, so one form and its two tag sets
			// last across every showing.
			if (ms_Instance == null)
			{
				// Initial instance construction
				ms_Instance = new EditTagsForm();
			}

			return ms_Instance;
		}

		/// <summary>
		/// Set of tags in the dialog
		/// </summary>
		TagSet m_Tags = new TagSet();

		/// <summary>
		/// Set of all available tags in the dialog
		/// </summary>
		TagSet m_AllTags = new TagSet();

		/// <summary>
		/// Default constructor
		/// </summary>
		public EditTagsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Get/Set the current tags in the dialog
		/// </summary>
		public TagSet Tags 
		{ 
			get { return m_Tags; } 
			set 
			{ 
			  // Copies into the set this form already holds, so a reference taken from the getter
			  // still sees the new tags. Setting tags also re-enables the checklist.
			  m_Tags.CopyFrom(value); 
			  ChecksAllowed = true;
			}
		}

		/// <summary>
		/// Get/Set the set of all available tags in the dialog
		/// </summary>
		public TagSet AllTags 
		{ 
			get { return m_AllTags; } 
			set { m_AllTags.CopyFrom(value); } 
		}

		/// <summary>
		/// Get/Set a flag indicating if the checkboxes are allowed to be checked
		/// </summary>
		public bool ChecksAllowed 
		{ 
			get { return CheckBoxList.Enabled; } 
			set { CheckBoxList.Enabled = value; } 
		}

		/// <summary>
		/// Copy the tags to the dialog
		/// </summary>
		void tags2Form()
		{
			// The list is rebuilt from AllTags each time, and checks come only from m_Tags.
			CheckBoxList.Items.Clear();
			foreach (TagObject tag in m_AllTags.TagObjectList)
			{
				string str = tag.ToString();
				int index = CheckBoxList.Items.Add(str);
				// Tags are matched by their string form.
				if (m_Tags.ContainsTag(str))
				{
					CheckBoxList.SetItemChecked(index, true);
				}
			}
		}

		/// <summary>
		/// Copy the checked items of the dialog to the tags
		/// </summary>
		void form2Tags()
		{
			// Cleared first, so the result is exactly the checked items and unchecked tags drop
			// out.
			m_Tags.Clear();

			// Items are strings because tags2Form adds tag.ToString().
			foreach (string tagStr in CheckBoxList.CheckedItems)
			{
				m_Tags.AddTag(tagStr);
			}
		}

		/// <summary>
		/// When the add tag button is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddTagButton_Click(object sender, System.EventArgs e)
		{
			string str = NewTagBox.Text;

			// Empty text is ignored, so pressing OK with a blank box adds no tag.
			if (str == "") return;

			// The checks made so far are kept, as the list is rebuilt below.
			form2Tags();
			m_AllTags.AddTag(str);
			// A newly added tag starts checked.
			m_Tags.AddTag(str);

			NewTagBox.Text = "";

			tags2Form();
		}

		/// <summary>
		/// When the form becomes visible
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditTagsForm_VisibleChanged(object sender, System.EventArgs e)
		{
			if( this.Visible )
			{
				tags2Form();

				// Focus goes to the new tag box; Enter fires AddTagButton because it is the
				// AcceptButton.
				this.NewTagBox.Select();
			}
		}

		/// <summary>
		/// When the OK button is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DlgOkButton_Click(object sender, System.EventArgs e)
		{
			// Commits any text still in the new tag box as a checked tag before the checks are
			// read back.
			AddTagButton_Click(sender, e);

			form2Tags();

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager CyridorResources = new System.ComponentModel.ComponentResourceManager(typeof(EditTagsForm));
			this.label1 = new System.Windows.Forms.Label();
			this.AddTagButton = new System.Windows.Forms.Button();
			this.NewTagBox = new System.Windows.Forms.TextBox();
			this.CheckBoxList = new System.Windows.Forms.CheckedListBox();
			this.DlgOkButton = new System.Windows.Forms.Button();
			this.DlgCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			CyridorResources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// AddTagButton
			// 
			CyridorResources.ApplyResources(this.AddTagButton, "AddTagButton");
			this.AddTagButton.Name = "AddTagButton";
			this.AddTagButton.UseVisualStyleBackColor = true;
			this.AddTagButton.Click += new System.EventHandler(this.AddTagButton_Click);
			// 
			// NewTagBox
			// 
			CyridorResources.ApplyResources(this.NewTagBox, "NewTagBox");
			this.NewTagBox.Name = "NewTagBox";
			// 
			// CheckBoxList
			// 
			CyridorResources.ApplyResources(this.CheckBoxList, "CheckBoxList");
			this.CheckBoxList.BackColor = System.Drawing.SystemColors.Control;
			this.CheckBoxList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CheckBoxList.CheckOnClick = true;
			this.CheckBoxList.FormattingEnabled = true;
			this.CheckBoxList.Items.AddRange(new object[] {
															  CyridorResources.GetString("CheckBoxList.Items")});
			this.CheckBoxList.MultiColumn = true;
			this.CheckBoxList.Name = "CheckBoxList";
			// 
			// DlgOkButton
			// 
			CyridorResources.ApplyResources(this.DlgOkButton, "DlgOkButton");
			this.DlgOkButton.Name = "DlgOkButton";
			this.DlgOkButton.UseVisualStyleBackColor = true;
			this.DlgOkButton.Click += new System.EventHandler(this.DlgOkButton_Click);
			// 
			// DlgCancelButton
			// 
			CyridorResources.ApplyResources(this.DlgCancelButton, "DlgCancelButton");
			this.DlgCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.DlgCancelButton.Name = "DlgCancelButton";
			this.DlgCancelButton.UseVisualStyleBackColor = true;
			// 
			// EditTagsForm
			// 
			this.AcceptButton = this.AddTagButton;
			CyridorResources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.DlgCancelButton;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DlgOkButton);
			this.Controls.Add(this.AddTagButton);
			this.Controls.Add(this.DlgCancelButton);
			this.Controls.Add(this.NewTagBox);
			this.Controls.Add(this.CheckBoxList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditTagsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.VisibleChanged += new System.EventHandler(this.EditTagsForm_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

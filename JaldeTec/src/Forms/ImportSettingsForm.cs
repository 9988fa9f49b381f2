/*
 * Shows a modal preview of a worksheet read through an ISheetReader. The user chooses which sheet
 * column feeds each event property, which rows to use, and optional date and number formats, and
 * the form then passes these to SheetParser.ImportSheet to add events to a CashFlowPlan.
 * ShowSpreadsheet must run first, because it stores the reader, plan and parent form and prepares
 * the default sheet. Making the form visible, or picking another worksheet, rebuilds the preview
 * grid and clears the mapping. The parser reports bad cells through an event, which marks those
 * cells red and counts them, and the dialog stays open when any were reported.
 */
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace JaldeTec.Forms
{
    public class ImportSettingsForm : Form
    {
        /// <summary>
        /// Set by ShowSpreadsheet; fillTheGrid and the import read from it, so it must be set
        /// before the form becomes visible.
        /// </summary>
        private ISheetReader m_sheetReader;
        private SheetParser m_sheetParser = new SheetParser();
        private CashFlowPlan m_thePlanImportTo;
        /// <summary>
        /// Choices for each MappingGrid combo column: an empty string meaning unmapped, then one
        /// column-letter name per preview column; fillTheGrid rebuilds it.
        /// </summary>
        private List<string> m_mappingChoices = new List<string>();
        /// <summary>
        /// Keys are MappingGrid column Names, values are PreviewGrid column names; an unmapped
        /// property has no key, and several properties may share one sheet column.
        /// </summary>
        private Dictionary<string, string> m_EventPropToColumnMap = new Dictionary<string, string>();
        /// <summary>
        /// Designer text kept so that each call to ShowSpreadsheet passes the same default to
        /// GetWorksheetLabel.
        /// </summary>
        private string m_defaultWorksheetLabel;
        private Form m_parentForm;
        /// <summary>
        /// Number of cells the parser reported during the last import; clearPreviewErrors resets
        /// it.
        /// </summary>
        private int m_ErrorsCount;

        private IContainer components;
        private DataGridView PreviewGrid;
        private Panel panel1;
        private Panel panel2;
        private Button ImportButton;
        private Button DlgCancelButton;
        private NumericUpDown StartRowBox;
        private Label label2;
        private ComboBox WorksheetComboBox;
        private Label WorksheetLabel;
        private GroupBox groupBox1;
        public DataGridView MappingGrid;
        private NumericUpDown EndRowBox;
        private Label label3;
        private DataGridViewComboBoxColumn Date;
        private DataGridViewComboBoxColumn Action;
        private DataGridViewComboBoxColumn EventType;
        private DataGridViewComboBoxColumn Description;
        private DataGridViewComboBoxColumn Tags;
        private DataGridViewComboBoxColumn Amount;
        private DataGridViewComboBoxColumn Balance;
        private ComboBox DateFormatBox;
        private Label label5;
        private Label label4;
        private ComboBox NumberFormatBox;

        #region Form handling...
        public ImportSettingsForm()
        {
            InitializeComponent();
            m_defaultWorksheetLabel = WorksheetLabel.Text;
            // Subscribed once here, so errors from every import reach the preview grid.
            m_sheetParser.OnParseCellError += m_sheetParser_OnParseCellError;
            initDateFormatBox();
            initNumberFormatBox();
        }

        private void initDateFormatBox()
        {
            DateFormatBox.Items.Clear();
            // The empty first item means no explicit format; selectedDateFormat returns null for
            // it.
            DateFormatBox.Items.Add("");
            foreach (string format in DateUtil.GetAllDateFormats().Keys)
            {
                DateFormatBox.Items.Add(format);
            }
            DateFormatBox.SelectedIndex = 0;
        }
        private DateTimeFormatInfo selectedDateFormat
        {
            get
            {
                // Index 0 (empty item) or -1 (nothing selected) gives null, which is passed on to
                // ImportSheet as is.
                if (DateFormatBox.SelectedIndex <= 0) return null;
                string dfmt = DateFormatBox.Items[DateFormatBox.SelectedIndex].ToString();
                return DateUtil.GetAllDateFormats()[dfmt];
            }
        }

        private void initNumberFormatBox()
        {
            NumberFormatBox.Items.Clear();
            NumberFormatBox.Items.Add("");
            foreach (string format in DecimalHelper.GetAllNumberFormats().Keys)
            {
                NumberFormatBox.Items.Add(format);
            }
            NumberFormatBox.SelectedIndex = 0;
        }
        private NumberFormatInfo selectedNumberFormat
        {
            get
            {
                // Same rule as for dates: no chosen number format yields null.
                if (NumberFormatBox.SelectedIndex <= 0) return null;
                string nfmt = NumberFormatBox.Items[NumberFormatBox.SelectedIndex].ToString();
                return DecimalHelper.GetAllNumberFormats()[nfmt];
            }
        }
        #endregion

        /// <summary>
        /// Public entry point: Displays the provided spreadsheet in this form.
        /// </summary>
        /// <param name="sheetReader">Spreadsheet that exposes the ISheetReader interface.</param>
        public void ShowSpreadsheet(ISheetReader sheetReader, CashFlowPlan thePlanImportTo, Form parentForm)
        {
            m_sheetReader = sheetReader;
            m_thePlanImportTo = thePlanImportTo;
            m_parentForm = parentForm;
            WorksheetLabel.Text = sheetReader.GetWorksheetLabel(m_defaultWorksheetLabel);

            WorksheetComboBox.Items.Clear();
            foreach (string sheetName in sheetReader.WorksheetNames)
                WorksheetComboBox.Items.Add(sheetName);

            // Assigning SelectedIndex raises WorksheetComboBox_SelectedIndexChanged when the index
            // changes, and that handler also prepares the sheet and refills the grid.
            WorksheetComboBox.SelectedIndex = sheetReader.DefaultSheetIndex;
            prepare(WorksheetComboBox.SelectedIndex);

            // Blocks until the dialog closes; the VisibleChanged handler fills the preview once
            // the form is shown.
            ShowDialog();
        }

        /// <summary>
        /// Let the sheet reader prepare the given worksheet for reading.
        /// </summary>
        /// <param name="sheetIndex">the index of the worksheet to read</param>
        private void prepare(int sheetIndex)
        {
            // The wait cursor is set on the parent form, and finally restores it even when Prepare
            // throws.
            m_parentForm.Cursor = Cursors.WaitCursor;
            try
            {
                m_sheetReader.Prepare(sheetIndex);
            }
            finally
            {
                m_parentForm.Cursor = DefaultCursor;
            }
        }

        /// <summary>
        /// Convert a zero-based column index into an Excel Sheet column
        /// </summary>
        /// <param name="columnIndex">the index to convert</param>
        /// <returns>the column Name</returns>
        private string getColumnChar(int columnIndex)
        {
            return SheetParser.GetColumnChar(columnIndex);
        }

        /// <summary>
        /// Transfer the contents of the sheet reader to the preview grid.
        /// </summary>
        private void fillTheGrid()
        {
            // Rebuilding the grid also drops the whole mapping, so Import stays disabled until the
            // required properties are mapped again.
            PreviewGrid.Columns.Clear();
            PreviewGrid.Rows.Clear();
            m_EventPropToColumnMap.Clear();
            m_mappingChoices.Clear();
            m_mappingChoices.Add("");
            ImportButton.Enabled = false;
            int rows = m_sheetReader.RowsCount;
            // With an empty sheet, both row boxes are pinned to 0, and the mapping grid keeps its
            // previous items.
            if (rows == 0)
            {
                StartRowBox.Minimum = 0;
                EndRowBox.Minimum = 0;
                StartRowBox.Value = 0;
                EndRowBox.Value = 0;
                return;
            }

            int cols = m_sheetReader.ColumnsCount;
            // With rows but no columns, the method returns before the row boxes or mapping grid
            // are updated.
            if (cols == 0) return;

            for (int i = 0; i < cols; i++)
            {
                string colChar = getColumnChar(i);
                // The column Name is the letter alone, which is what the mapping stores; the
                // header shows "(-)" until getImportColHeaderText rewrites it.
                string colLabel = colChar + " (" + "-" + ")"; // no field mapping
                PreviewGrid.Columns.Add(colChar, colLabel);
                m_mappingChoices.Add(colChar);
            }

            for (int r = 0; r < rows; r++)
            {
                DataGridViewRow row = new DataGridViewRow();

                // Row header:
                row.HeaderCell.Value = (r + 1).ToString();
                row.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                for (int c = 0; c < cols; c++)
                {
                   string content = m_sheetReader.GetCellAsString(r, c);
                   row.Cells.Add(new DataGridViewTextBoxCell() { Value = content });
                }

                PreviewGrid.Rows.Add(row);
            }
            // The range defaults to every row; for example, 10 rows give start 1 and end 10.
            StartRowBox.Minimum = 1;
            StartRowBox.Maximum = PreviewGrid.Rows.Count;
            StartRowBox.Value = 1;

            EndRowBox.Minimum = 1;
            EndRowBox.Maximum = PreviewGrid.Rows.Count;
            EndRowBox.Value = PreviewGrid.Rows.Count;

            fillMappingGrid();
        }

        private void fillMappingGrid()
        {
            MappingGrid.Rows.Clear();

            for (int w = 0; w < MappingGrid.Columns.Count; w++)
            {
                // The cast relies on every MappingGrid column being a combo column, as
                // InitializeComponent creates them.
                DataGridViewComboBoxColumn oCombo = (DataGridViewComboBoxColumn)MappingGrid.Columns[w];
                oCombo.Items.Clear();
                oCombo.Items.AddRange(m_mappingChoices.ToArray());
            }
            // A single row holds one chosen sheet column per property;
            // MappingGrid_CellValueChanged reacts only to row 0.
            DataGridViewRow row = new DataGridViewRow();
            MappingGrid.Rows.Add(row);
        }
        private void ImportSettingsForm_VisibleChanged(object sender, EventArgs e)
        {
            // The grid is filled each time the form becomes visible, after ShowSpreadsheet has set
            // the reader.
            if (this.Visible) //this can't be done in OnLoad!
            {
                rereadPreviewGrid();
            }
        }

        private void rereadPreviewGrid()
        {
            m_parentForm.Cursor = Cursors.WaitCursor;
            try
            {
                fillTheGrid(); // slow!
            }
            finally
            {
                m_parentForm.Cursor = DefaultCursor;
            }
        }

        /// <summary>
        /// Needed to get one-time-click to activate the dropdown buttons.
        /// </summary>
        private void MappingGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing at once makes CellValueChanged fire as soon as an item is picked, instead
            // of when the cell loses focus.
            if (MappingGrid.IsCurrentCellDirty)
                MappingGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void MappingGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != 0) return;

            object cellVal = MappingGrid.Rows[0].Cells[e.ColumnIndex].Value;
            // A cleared cell (null) is treated like the empty choice, which removes the mapping.
            string mappVal = (cellVal == null) ? "" : cellVal.ToString();
            setColumnMapping(MappingGrid.Columns[e.ColumnIndex].Name, mappVal);
        }

        private void setColumnMapping(string mapGridColName, string importGridColName)
        {
            string prevMappedColName = "";
            if (m_EventPropToColumnMap.ContainsKey(mapGridColName))
                prevMappedColName = m_EventPropToColumnMap[mapGridColName];

            if (importGridColName == "")
            {
                m_EventPropToColumnMap.Remove(mapGridColName); //e.g. typically "Date" column
            }
            else
            {
                m_EventPropToColumnMap[mapGridColName] = importGridColName;
                PreviewGrid.Columns[importGridColName].HeaderText = getImportColHeaderText(importGridColName);
            }

            // The column that held this property before gets its header recomputed from the
            // updated map. If it is the same column as the new one, it is simply recomputed twice.
            if (prevMappedColName != "")
                PreviewGrid.Columns[prevMappedColName].HeaderText = getImportColHeaderText(prevMappedColName);
            // the prev mapping has been removed/replaced!

            ImportButton.Enabled = isMappingComplete();
        }

        private string getImportColHeaderText(string importGridColName)
        {
            // Collects the MappingGrid header texts of every property mapped to this column. For
            // example, headers H1 and H2 both mapped to "B" give "B (H1,H2)", and no mapping gives
            // "B (-)".
            string mappedCols = "";
            foreach (KeyValuePair<string, string> kvp in m_EventPropToColumnMap)
            {
                if (kvp.Value == importGridColName)
                {
                    if (mappedCols == "")
                        mappedCols = " (";
                    else
                        mappedCols += ",";
                    mappedCols += MappingGrid.Columns[kvp.Key].HeaderText;
                }
            }

            if (mappedCols == "")
            {
                mappedCols = " (" + "-" + ")";
            }
            else
            {
                mappedCols += ")";
            }
            return importGridColName + mappedCols;
        }

        private int getColNumFor(string mapGridColName)
        {
            // The dictionary indexer throws KeyNotFoundException when the property is unmapped, so
            // the key must be present before calling.
            string importGridColName = m_EventPropToColumnMap[mapGridColName];
            return PreviewGrid.Columns[importGridColName].Index;
        }

        private void StartRowBox_ValueChanged(object sender, EventArgs e)
        {
            // Repainting makes PreviewGrid_RowPrePaint recolor rows that moved into or out of the
            // range.
            PreviewGrid.Invalidate();
            // The guard covers an empty sheet, where a box value of 0 gives index -1.
            if (StartRowIndex >= 0 && StartRowIndex < PreviewGrid.Rows.Count)
                PreviewGrid.Rows[StartRowIndex].Selected = true;
        }

        private int StartRowIndex
        {
            get
            {
                // The box is 1-based and rows are 0-based: a value of 1 gives index 0.
                return (int)StartRowBox.Value - 1; 
            }
        }
        private int EndRowIndex
        {
            get
            {
                return (int)EndRowBox.Value - 1; 
            }
        }
        private void PreviewGrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow row = PreviewGrid.Rows[e.RowIndex];
            // Rows outside StartRowIndex..EndRowIndex (inclusive) turn light gray. The row style
            // is set on every paint, so a range change only needs an Invalidate.
            if (e.RowIndex < StartRowIndex || e.RowIndex > EndRowIndex)
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            }
            else
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            }
        }

        private void EndRowBox_ValueChanged(object sender, EventArgs e)
        {
            PreviewGrid.Invalidate();
        }

        private bool isMappingComplete()
        {
            foreach (DataGridViewColumn col in MappingGrid.Columns)
            {
                // A property counts as required when its MappingGrid header text contains '*';
                // every such column needs a key in the map.
                if (col.HeaderText.Contains("*") && !m_EventPropToColumnMap.ContainsKey(col.Name))
                {
                    return false;
                } 
            }
            return true;
        }
       
        private void ImportButton_Click(object sender, EventArgs e)
        {
            int importCount = 0;
            m_parentForm.Cursor = Cursors.WaitCursor;
            try
            {
                clearPreviewErrors();
                // The end is passed as EndRowIndex + 1, one past the last chosen row; for example,
                // boxes 2 and 5 give 1 and 5. Parse errors raise OnParseCellError during this
                // call, which increments m_ErrorsCount.
                importCount = m_sheetParser.ImportSheet(m_sheetReader, m_EventPropToColumnMap, 
                    StartRowIndex, EndRowIndex + 1, selectedDateFormat, selectedNumberFormat, m_thePlanImportTo, m_thePlanImportTo.ActiveAccount);
                // Import stays disabled until setColumnMapping re-enables it after a mapping
                // change.
                ImportButton.Enabled = false;
                m_thePlanImportTo.AwakeAfterRead();
            }
            finally
            {
                m_parentForm.Cursor = DefaultCursor;
            }
            MessageBox.Show("Events successfully imported: " + importCount.ToString() + ".\nRows skipped due to errors: " + m_ErrorsCount.ToString() + ".");
            // When errors occurred the form stays open, so the red cells and their tooltips remain
            // visible.
            if (m_ErrorsCount == 0)
                this.Close();
        }

        private void clearPreviewErrors()
        {
            foreach (DataGridViewRow row in PreviewGrid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // No own color, so the row's range color shows, also after the range changes.
                    cell.Style.BackColor = System.Drawing.Color.Empty;
                    cell.ToolTipText = "";
                }
            }
            m_ErrorsCount = 0;
        }

        private void m_sheetParser_OnParseCellError(int row, int col, string msg)
        {
            // row and col index the preview grid directly, so they must be the zero-based sheet
            // indexes that fillTheGrid used.
            PreviewGrid.Rows[row].Cells[col].Style.BackColor = System.Drawing.Color.Red;
            PreviewGrid.Rows[row].Cells[col].ToolTipText = msg;
            m_ErrorsCount++;
        }

        private void WorksheetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new sheet is prepared before the grid is reread, because fillTheGrid reads counts
            // and cells from the reader.
            prepare(WorksheetComboBox.SelectedIndex);
            rereadPreviewGrid();
        }

        private void DlgCancelButton_Click(object sender, EventArgs e)
        {
            // DlgCancelButton also has DialogResult.Cancel and is the form's CancelButton, so Esc
            // closes the dialog too.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; the controls themselves are disposed
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportSettingsForm));
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.PreviewGrid = new DataGridView();
            this.panel1 = new Panel();
            this.ImportButton = new Button();
            this.DlgCancelButton = new Button();
            this.panel2 = new Panel();
            this.NumberFormatBox = new ComboBox();
            this.DateFormatBox = new ComboBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.EndRowBox = new NumericUpDown();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.MappingGrid = new DataGridView();
            this.Date = new DataGridViewComboBoxColumn();
            this.Action = new DataGridViewComboBoxColumn();
            this.EventType = new DataGridViewComboBoxColumn();
            this.Description = new DataGridViewComboBoxColumn();
            this.Tags = new DataGridViewComboBoxColumn();
            this.Amount = new DataGridViewComboBoxColumn();
            this.Balance = new DataGridViewComboBoxColumn();
            this.StartRowBox = new NumericUpDown();
            this.label2 = new Label();
            this.WorksheetComboBox = new ComboBox();
            this.WorksheetLabel = new Label();
            ((ISupportInitialize)(this.PreviewGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.EndRowBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.MappingGrid)).BeginInit();
            ((ISupportInitialize)(this.StartRowBox)).BeginInit();
            this.SuspendLayout();
            // 
            // PreviewGrid
            // 
            this.PreviewGrid.AllowUserToAddRows = false;
            this.PreviewGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.PreviewGrid, "PreviewGrid");
            this.PreviewGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PreviewGrid.MultiSelect = false;
            this.PreviewGrid.Name = "PreviewGrid";
            this.PreviewGrid.ReadOnly = true;
            this.PreviewGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.PreviewGrid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.PreviewGrid_RowPrePaint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ImportButton);
            this.panel1.Controls.Add(this.DlgCancelButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ImportButton
            // 
            resources.ApplyResources(this.ImportButton, "ImportButton");
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new EventHandler(this.ImportButton_Click);
            // 
            // DlgCancelButton
            // 
            resources.ApplyResources(this.DlgCancelButton, "DlgCancelButton");
            this.DlgCancelButton.DialogResult = DialogResult.Cancel;
            this.DlgCancelButton.Name = "DlgCancelButton";
            this.DlgCancelButton.UseVisualStyleBackColor = true;
            this.DlgCancelButton.Click += new EventHandler(this.DlgCancelButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.NumberFormatBox);
            this.panel2.Controls.Add(this.DateFormatBox);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.EndRowBox);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.StartRowBox);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.WorksheetComboBox);
            this.panel2.Controls.Add(this.WorksheetLabel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // NumberFormatBox
            // 
            this.NumberFormatBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.NumberFormatBox.FormattingEnabled = true;
            resources.ApplyResources(this.NumberFormatBox, "NumberFormatBox");
            this.NumberFormatBox.Name = "NumberFormatBox";
            // 
            // DateFormatBox
            // 
            this.DateFormatBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DateFormatBox.FormattingEnabled = true;
            resources.ApplyResources(this.DateFormatBox, "DateFormatBox");
            this.DateFormatBox.Name = "DateFormatBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // EndRowBox
            // 
            resources.ApplyResources(this.EndRowBox, "EndRowBox");
            this.EndRowBox.Name = "EndRowBox";
            this.EndRowBox.ValueChanged += new EventHandler(this.EndRowBox_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.MappingGrid);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // MappingGrid
            // 
            this.MappingGrid.AllowUserToAddRows = false;
            this.MappingGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.MappingGrid, "MappingGrid");
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("Microsoft Sans Serif", 9.75F);
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            this.MappingGrid.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.MappingGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MappingGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.Date,
                this.Action,
                this.EventType,
                this.Description,
                this.Tags,
                this.Amount,
                this.Balance});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 9.75F);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.MappingGrid.DefaultCellStyle = cellStyle;
            this.MappingGrid.EditMode = DataGridViewEditMode.EditOnEnter;
            this.MappingGrid.MultiSelect = false;
            this.MappingGrid.Name = "MappingGrid";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 9.75F);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.MappingGrid.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.MappingGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.MappingGrid.CellValueChanged += new DataGridViewCellEventHandler(this.MappingGrid_CellValueChanged);
            this.MappingGrid.CurrentCellDirtyStateChanged += new EventHandler(this.MappingGrid_CurrentCellDirtyStateChanged);
            // 
            // Date
            // 
            this.Date.DataPropertyName = "Date";
            resources.ApplyResources(this.Date, "Date");
            this.Date.Name = "Date";
            this.Date.Resizable = DataGridViewTriState.True;
            this.Date.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Action
            // 
            this.Action.DataPropertyName = "DirectionName";
            resources.ApplyResources(this.Action, "Action");
            this.Action.Name = "Action";
            this.Action.Resizable = DataGridViewTriState.True;
            this.Action.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // EventType
            // 
            this.EventType.DataPropertyName = "EventTypeName";
            resources.ApplyResources(this.EventType, "EventType");
            this.EventType.Name = "EventType";
            this.EventType.Resizable = DataGridViewTriState.True;
            this.EventType.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            resources.ApplyResources(this.Description, "Description");
            this.Description.Name = "Description";
            this.Description.Resizable = DataGridViewTriState.True;
            this.Description.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Tags
            // 
            this.Tags.DataPropertyName = "TagsStr";
            resources.ApplyResources(this.Tags, "Tags");
            this.Tags.Name = "Tags";
            this.Tags.Resizable = DataGridViewTriState.True;
            this.Tags.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "AmountDisplayString";
            resources.ApplyResources(this.Amount, "Amount");
            this.Amount.Name = "Amount";
            this.Amount.Resizable = DataGridViewTriState.True;
            this.Amount.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Balance
            // 
            this.Balance.DataPropertyName = "BalanceDisplayString";
            resources.ApplyResources(this.Balance, "Balance");
            this.Balance.Name = "Balance";
            this.Balance.Resizable = DataGridViewTriState.True;
            this.Balance.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // StartRowBox
            // 
            this.StartRowBox.BackColor = SystemColors.Window;
            resources.ApplyResources(this.StartRowBox, "StartRowBox");
            this.StartRowBox.Name = "StartRowBox";
            this.StartRowBox.ValueChanged += new EventHandler(this.StartRowBox_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // WorksheetComboBox
            // 
            this.WorksheetComboBox.BackColor = SystemColors.Window;
            this.WorksheetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.WorksheetComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.WorksheetComboBox, "WorksheetComboBox");
            this.WorksheetComboBox.Name = "WorksheetComboBox";
            this.WorksheetComboBox.SelectedIndexChanged += new EventHandler(this.WorksheetComboBox_SelectedIndexChanged);
            // 
            // WorksheetLabel
            // 
            resources.ApplyResources(this.WorksheetLabel, "WorksheetLabel");
            this.WorksheetLabel.Name = "WorksheetLabel";
            // 
            // ImportSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.DlgCancelButton;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PreviewGrid);
            this.Name = "ImportSettingsForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.VisibleChanged += new EventHandler(this.ImportSettingsForm_VisibleChanged);
            ((ISupportInitialize)(this.PreviewGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.EndRowBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.MappingGrid)).EndInit();
            ((ISupportInitialize)(this.StartRowBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

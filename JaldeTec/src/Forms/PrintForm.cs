/*
 * Previews and prints a DataGridView as a paged table with a title line, date and column headers.
 * ShowGridPreview stores the grid and opens the dialog, whose preview control renders
 * printDocument1. Each print run starts in BeginPrint, which resets the shared counters and sums
 * the column widths. PrintPage then lays out the columns on the first page, draws a header before
 * each page's first row, and prints rows until the bottom margin, setting HasMorePages so the next
 * call resumes at iRow. Printer choice, page setup and fit-mode changes re-render the preview or
 * recompute its zoom.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace JaldeTec.Forms {
  public class PrintForm : Form {
    /// <summary>
    /// Set by ShowGridPreview; it must be set before any print run, because BeginPrint reads its
    /// columns.
    /// </summary>
    private DataGridView m_GridViewToPrint;
    private StringFormat strFormat; //Used to format the grid rows.
    private int iCellHeight;         //Used to get/set the datagridview cell height
    /// <summary>
    /// Sum of the grid's column widths; each printed column gets its share of this total, applied
    /// to the margin width.
    /// </summary>
    private int iTotalWidth;
    private int iHeaderHeight;
    /// <summary>
    /// Index of the next row to print; it carries over between PrintPage calls so each page
    /// continues where the last one stopped.
    /// </summary>
    private int iRow;                //Used as counter
    /// <summary>
    /// The column layout is computed only while this is true, so the two lists are filled once per
    /// run.
    /// </summary>
    private bool bFirstPage;          //Used to check whether we are printing first page
    private bool bNewPage;            //Used to check whether we are printing a new page
    private int iPageNum;            //Used to keep track of page number

    private System.ComponentModel.IContainer components;
    private Button PrintButton;
    private Button DlgCancelButton;
    private Panel panel1;
    private PrintPreviewControl printPreviewControl1;
    private Button ChoosePrinterButton;
    private Button PrintSetupButton;
    private PrintDocument printDocument1;
    private PageSetupDialog pageSetupDialog1;
    private PrintDialog printDialog1;
    private Label label1;
    private TextBox PrinterNameBox;
    private RadioButton FitToHeightButton;
    private RadioButton FitToWidthButton;

    /// <summary>
    /// Filled on the first page and indexed by column position in printPageHeader and printRow.
    /// </summary>
    private List<Int32> arrColumnLefts = new List<Int32>();//Used to save left coordinates of columns
    private List<Int32> arrColumnWidths = new List<Int32>();//Used to save column widths

    public PrintForm() {
      InitializeComponent();

      // PrintDocument margins are in hundredths of an inch, so 40 is 0.4 inch on every side.
      int margin = 40;
      printDocument1.DefaultPageSettings.Margins.Bottom = margin;
      printDocument1.DefaultPageSettings.Margins.Top = margin;
      printDocument1.DefaultPageSettings.Margins.Left = margin;
      printDocument1.DefaultPageSettings.Margins.Right = margin;
    }

    /// <summary>
    /// Invalidating makes the preview re-render with the new grid; ShowDialog blocks until the form
    /// closes.
    /// </summary>
    public void ShowGridPreview( DataGridView gridView, string docName ) {
      m_GridViewToPrint = gridView;
      printDocument1.DocumentName = docName;
      printPreviewControl1.InvalidatePreview();
      showPrinterName();
      ShowDialog();
    }

    //BeginPrint
    private void printDocument1_BeginPrint( object sender, PrintEventArgs e ) {
      // BeginPrint fires at the start of every run, including each preview render, so without this
      // reset the lists would keep growing and iRow would start past the last row.
      strFormat = new StringFormat();
      strFormat.Alignment = StringAlignment.Near;
      strFormat.LineAlignment = StringAlignment.Center;
      strFormat.Trimming = StringTrimming.EllipsisCharacter;

      arrColumnLefts.Clear();
      arrColumnWidths.Clear();
      iCellHeight = 0;
      iHeaderHeight = 0;
      bFirstPage = true;
      bNewPage = true;
      iPageNum = 0;
      iRow = 0;
      iTotalWidth = 0;

      // Calculating Total Widths
      foreach( DataGridViewColumn GridCol in m_GridViewToPrint.Columns ) {
        iTotalWidth += GridCol.Width;
      }
    }

    //PrintPage
    private void printDocument1_PrintPage( object sender, PrintPageEventArgs e ) {
      //The grid to print
      DataGridView gridToPrint = m_GridViewToPrint;
      // Mono's printer graphics draw text 100/72 too large and too far out, and clip it in layout rectangles.
      if ( Type.GetType( "Mono.Runtime" ) != null && !printDocument1.PrintController.IsPreview ) {
        e.Graphics.PageUnit = GraphicsUnit.Point;   // text is no longer clipped, lines grow by 100/72 like it
        e.Graphics.PageScale = 0.72f;
        e.Graphics.ScaleTransform( 0.72f, 0.72f );  // both back to 1/100 inch
      }
      //bold font
      Font boldFont = new Font( gridToPrint.Font, FontStyle.Bold );
      //Font brush
      Brush fontBrush = new SolidBrush( gridToPrint.DefaultCellStyle.ForeColor );
      // BeginPrint resets this to 0, so the first page is numbered 1.
      iPageNum++;

      int left = e.MarginBounds.Left;
      int top = e.MarginBounds.Top;
      bool bMorePagesToPrint = false;
      int iTmpWidth = 0;

      if ( bFirstPage ) {
        foreach( DataGridViewColumn GridCol in gridToPrint.Columns ) {
          // Example: columns of 100 and 300 px on a 727-wide margin get 0.25*727=181.75→181 and
          // 0.75*727=545.25→545, so flooring can leave the table slightly narrower than the
          // margin.
          double ColPercent = (double) GridCol.Width / iTotalWidth;
          iTmpWidth = (int) Math.Floor( ColPercent * e.MarginBounds.Width );

          // The header row takes the height of its tallest header.
          iHeaderHeight = Math.Max( iHeaderHeight, (int) e.Graphics.MeasureString( GridCol.HeaderText,
              GridCol.HeaderCell.InheritedStyle.Font, iTmpWidth ).Height + 11 );

          // Save left coordinate and width of columns
          arrColumnLefts.Add( left );
          arrColumnWidths.Add( iTmpWidth );

          left += iTmpWidth;
        }
      }
      while ( iRow <= gridToPrint.Rows.Count - 1 ) {
        DataGridViewRow GridRow = gridToPrint.Rows[iRow];

        // The extra 5 pads the grid's own row height; the value is used directly as a page
        // coordinate.
        iCellHeight = GridRow.Height + 5;
        int iTopEnd = top + iCellHeight;

        // A row that would reach the bottom margin ends the page. The flags tell the next call to
        // draw a header and to keep the column layout already computed.
        if ( iTopEnd >= e.MarginBounds.Height + e.MarginBounds.Top ) {
          bNewPage = true;
          bFirstPage = false;
          bMorePagesToPrint = true;
          break;
        } else {
          // printPageHeader clears bNewPage, so the header is drawn only before the first row of
          // each page.
          if ( bNewPage ) {
            // Draw Header
            top = printPageHeader( e, gridToPrint, boldFont, fontBrush, top );
          }
          // Draw Rows
          printRow( GridRow, e, top, fontBrush );
          ++iRow;
          top += iCellHeight;
        }
      }

      if ( bMorePagesToPrint ) {
        e.HasMorePages = true;
      } else {
        e.HasMorePages = false;
        // On the last page the preview stacks all pages in one column, and then the zoom is
        // refitted.
        printPreviewControl1.Rows = iPageNum;
        adjustZoom();
      }
      // The font and brush are created anew for each page, so they are released here each time.
      boldFont.Dispose();
      fontBrush.Dispose();
    }

    /// <summary>
    /// Draws the title and date above the top margin and the header row at the top margin, and
    /// returns the y just below the header row.
    /// </summary>
    private int printPageHeader( PrintPageEventArgs e, DataGridView gridToPrint,
        Font boldFont, Brush fontBrush, int iTopMargin ) {
      // Title is the document name, the localized word for page, and the page number.
      string sTextPageNum = printDocument1.DocumentName + ", " +
        CashFlowPlanner.CultResources.STR_Page + " " + iPageNum;

      /* print the top row with page number and date */
      e.Graphics.DrawString( sTextPageNum, boldFont, Brushes.Black, e.MarginBounds.Left,
          e.MarginBounds.Top - e.Graphics.MeasureString( sTextPageNum, boldFont,
          e.MarginBounds.Width ).Height - 13 );

      // Taken when each page is rendered.
      String sDateTime = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString();

      // x = left + width − text width, which puts the date's right edge on the right margin. y
      // uses the title's height, so both texts share one line.
      e.Graphics.DrawString( sDateTime, boldFont, Brushes.Black,
          e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString( sDateTime,
          boldFont, e.MarginBounds.Width ).Width),
          e.MarginBounds.Top - e.Graphics.MeasureString( sTextPageNum, boldFont,
          e.MarginBounds.Width ).Height - 13 );

      /* print column headers */
      iTopMargin = e.MarginBounds.Top;
      // Uses the same column order as the lists built on the first page.
      int iHeaderColumn = 0;
      foreach( DataGridViewColumn GridCol in gridToPrint.Columns ) {
        e.Graphics.FillRectangle( Brushes.LightGray,
            new Rectangle( arrColumnLefts[iHeaderColumn], iTopMargin,
            arrColumnWidths[iHeaderColumn], iHeaderHeight ) );

        e.Graphics.DrawRectangle( Pens.Black,
            new Rectangle( arrColumnLefts[iHeaderColumn], iTopMargin,
            arrColumnWidths[iHeaderColumn], iHeaderHeight ) );

        e.Graphics.DrawString( GridCol.HeaderText, GridCol.HeaderCell.InheritedStyle.Font,
            fontBrush, new RectangleF( arrColumnLefts[iHeaderColumn], iTopMargin,
            arrColumnWidths[iHeaderColumn], iHeaderHeight ), strFormat );
        iHeaderColumn++;
      }
      bNewPage = false;
      // The header is always drawn at the top margin, whatever value was passed in.
      iTopMargin += iHeaderHeight;

      return iTopMargin;
    }

    /// <summary>
    /// Draws each cell with a non-null value in its column's slot by position. iCount also advances
    /// for skipped cells, so later cells stay in their slots.
    /// </summary>
    private void printRow( DataGridViewRow GridRow, PrintPageEventArgs e, int iTopMargin, Brush fontBrush ) {
      int iCount = 0;
      foreach( DataGridViewCell Cel in GridRow.Cells ) {
        if ( Cel.Value != null ) { // skip NULL
          int iLeftMargin = arrColumnLefts[iCount];
          int iTheWidth = arrColumnWidths[iCount];
          DataGridViewColumn theColumn = Cel.OwningColumn;
          if ( theColumn is DataGridViewImageColumn ) {
            Image theImage = (Image) Cel.FormattedValue;
            // Centers the image unscaled in its slot; e.g. slot 180 with a 16-wide image gives
            // 90−8=82 from the slot's left edge.
            iLeftMargin += (iTheWidth / 2) - (theImage.Width / 2);
            int iImgTop = iTopMargin + (iCellHeight / 2) - (theImage.Height / 2);
            e.Graphics.DrawImageUnscaled( theImage, iLeftMargin, iImgTop );
          } else {
            // Only MiddleRight cells are moved right, by the slot width minus the text width.
            // Every other alignment starts at the slot's left edge.
            if ( Cel.InheritedStyle.Alignment == DataGridViewContentAlignment.MiddleRight ) {
              iLeftMargin += iTheWidth -
                  (int) e.Graphics.MeasureString( Cel.Value.ToString(), Cel.InheritedStyle.Font, iTheWidth ).Width;
            }
            e.Graphics.DrawString( Cel.Value.ToString(), Cel.InheritedStyle.Font, fontBrush, new RectangleF( iLeftMargin, iTopMargin, iTheWidth, iCellHeight ), strFormat );
          }
        }
        iCount++;
      }
    }

    /// Change the cursor to wait cursor so the user knows something is going to happen.
    /// If an error occurs we need to change the cursor back to the normal arrow, and
    /// notify the user of the problem.
    private void PrintButton_Click( object sender, EventArgs e ) {
      bool bError = false;
      Cursor = Cursors.WaitCursor;
      try {
        // The preview leaves its own controller on the document, which prints nothing.
        printDocument1.PrintController = new System.Drawing.Printing.StandardPrintController();
        printDocument1.Print();
      } catch( Exception ex ) {
        // Reset before the message box so the normal cursor shows while the error is displayed.
        Cursor = DefaultCursor;
        bError = true;
        MessageBox.Show( CashFlowPlanner.CultResources.STR_Error +
            ": " + ex.Message, CashFlowPlanner.CultResources.STR_Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
      } finally {
        Cursor = DefaultCursor;
      }

      // The form closes only after a successful print, so after an error the user can retry or
      // change the printer.
      if ( bError == false ) {
        Close();
      }
    }

    private void PrintSetupButton_Click( object sender, EventArgs e ) {
      // The dialog edits printDocument1's page settings, so the preview is re-rendered to show
      // them.
      if ( pageSetupDialog1.ShowDialog() == DialogResult.OK ) {
        printPreviewControl1.InvalidatePreview();
      }
    }

    /// Adjusts the zoom to show the entire page.
    private void adjustZoom() {
      // PaperSize is in hundredths of an inch and is swapped for landscape. The zoom is control
      // pixels per paper unit: e.g. a 550-px control and 1169 paper height give about 0.47. With
      // neither button checked, the current zoom is kept.
      var ps = printPreviewControl1.Document.DefaultPageSettings;
      var zoom = printPreviewControl1.Zoom;

      if ( FitToHeightButton.Checked ) {
        var height = ps.Landscape ? ps.PaperSize.Width : ps.PaperSize.Height;
        zoom = (double) printPreviewControl1.Height / height;
      }
      else if ( FitToWidthButton.Checked ) {
        var width = ps.Landscape ? ps.PaperSize.Height : ps.PaperSize.Width;
        zoom = (double) printPreviewControl1.Width / width;
      }

      // The control takes no zoom of 0, e.g. while it has no height.
      if ( zoom > 0.0 )
        printPreviewControl1.Zoom = zoom;
    }

    /// <summary>
    /// Resizing the control changes the fitted zoom.
    /// </summary>
    private void printPreviewControl1_SizeChanged( object sender, EventArgs e ) {
      adjustZoom();
    }

    private void ChoosePrinterButton_Click( object sender, EventArgs e ) {
      // The dialog edits printDocument1's PrinterSettings, so the shown name and the preview are
      // refreshed.
      if ( printDialog1.ShowDialog() == DialogResult.OK ) {
        showPrinterName();
        printPreviewControl1.InvalidatePreview();
      }
    }

    private void showPrinterName() {
      PrinterNameBox.Text = printDocument1.PrinterSettings.PrinterName;
    }

    private void DlgCancelButton_Click( object sender, EventArgs e ) {
      Close();
    }

    private void FitToHeightButton_CheckedChanged( object sender, EventArgs e ) {
      adjustZoom();
    }

    private void FitToWidthButton_CheckedChanged( object sender, EventArgs e ) {
      adjustZoom();
    }

    protected override void Dispose( bool disposing ) {
      if ( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the controls, taking text and layout from the form's resources. It binds the preview
    /// and both dialogs to printDocument1 and turns AutoZoom off so adjustZoom alone sets the zoom.
    /// It wires the print events and checks fit-to-height by default.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PrintForm ) );
      PrintButton = new Button();
      DlgCancelButton = new Button();
      panel1 = new Panel();
      printPreviewControl1 = new PrintPreviewControl();
      printDocument1 = new PrintDocument();
      ChoosePrinterButton = new Button();
      PrintSetupButton = new Button();
      pageSetupDialog1 = new PageSetupDialog();
      printDialog1 = new PrintDialog();
      label1 = new Label();
      PrinterNameBox = new TextBox();
      FitToHeightButton = new RadioButton();
      FitToWidthButton = new RadioButton();
      panel1.SuspendLayout();
      SuspendLayout();
      //
      // PrintButton
      //
      resources.ApplyResources( PrintButton, "PrintButton" );
      PrintButton.Name = "PrintButton";
      PrintButton.UseVisualStyleBackColor = true;
      PrintButton.Click += new EventHandler( PrintButton_Click );
      //
      // DlgCancelButton
      //
      resources.ApplyResources( DlgCancelButton, "DlgCancelButton" );
      DlgCancelButton.DialogResult = DialogResult.Cancel;
      DlgCancelButton.Name = "DlgCancelButton";
      DlgCancelButton.UseVisualStyleBackColor = true;
      DlgCancelButton.Click += new EventHandler( DlgCancelButton_Click );
      //
      // panel1
      //
      panel1.Controls.Add( PrintButton );
      panel1.Controls.Add( DlgCancelButton );
      resources.ApplyResources( panel1, "panel1" );
      panel1.Name = "panel1";
      //
      // printPreviewControl1
      //
      resources.ApplyResources( printPreviewControl1, "printPreviewControl1" );
      printPreviewControl1.AutoZoom = false;
      printPreviewControl1.Document = printDocument1;
      printPreviewControl1.Name = "printPreviewControl1";
      printPreviewControl1.Rows = 3;
      printPreviewControl1.SizeChanged += new EventHandler( printPreviewControl1_SizeChanged );
      //
      // printDocument1
      //
      printDocument1.BeginPrint += new PrintEventHandler( printDocument1_BeginPrint );
      printDocument1.PrintPage += new PrintPageEventHandler( printDocument1_PrintPage );
      //
      // ChoosePrinterButton
      //
      resources.ApplyResources( ChoosePrinterButton, "ChoosePrinterButton" );
      ChoosePrinterButton.Name = "ChoosePrinterButton";
      ChoosePrinterButton.UseVisualStyleBackColor = true;
      ChoosePrinterButton.Click += new EventHandler( ChoosePrinterButton_Click );
      //
      // PrintSetupButton
      //
      resources.ApplyResources( PrintSetupButton, "PrintSetupButton" );
      PrintSetupButton.Name = "PrintSetupButton";
      PrintSetupButton.UseVisualStyleBackColor = true;
      PrintSetupButton.Click += new EventHandler( PrintSetupButton_Click );
      //
      // pageSetupDialog1
      //
      pageSetupDialog1.Document = printDocument1;
      pageSetupDialog1.EnableMetric = true;
      //
      // printDialog1
      //
      printDialog1.Document = printDocument1;
      printDialog1.UseEXDialog = true;
      //
      // label1
      //
      resources.ApplyResources( label1, "label1" );
      label1.Name = "label1";
      //
      // PrinterNameBox
      //
      PrinterNameBox.BackColor = SystemColors.ButtonFace;
      resources.ApplyResources( PrinterNameBox, "PrinterNameBox" );
      PrinterNameBox.Name = "PrinterNameBox";
      PrinterNameBox.ReadOnly = true;
      PrinterNameBox.TabStop = false;
      //
      // FitToHeightButton
      //
      resources.ApplyResources( FitToHeightButton, "FitToHeightButton" );
      FitToHeightButton.Checked = true;
      FitToHeightButton.Name = "FitToHeightButton";
      FitToHeightButton.TabStop = true;
      FitToHeightButton.UseVisualStyleBackColor = true;
      FitToHeightButton.CheckedChanged += new EventHandler( FitToHeightButton_CheckedChanged );
      //
      // FitToWidthButton
      //
      resources.ApplyResources( FitToWidthButton, "FitToWidthButton" );
      FitToWidthButton.Name = "FitToWidthButton";
      FitToWidthButton.UseVisualStyleBackColor = true;
      FitToWidthButton.CheckedChanged += new EventHandler( FitToWidthButton_CheckedChanged );
      //
      // PrintForm
      //
      AcceptButton = PrintButton;
      resources.ApplyResources( this, "$this" );
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = DlgCancelButton;
      Controls.Add( FitToWidthButton );
      Controls.Add( FitToHeightButton );
      Controls.Add( PrinterNameBox );
      Controls.Add( label1 );
      Controls.Add( PrintSetupButton );
      Controls.Add( ChoosePrinterButton );
      Controls.Add( printPreviewControl1 );
      Controls.Add( panel1 );
      MinimizeBox = false;
      Name = "PrintForm";
      ShowInTaskbar = false;
      panel1.ResumeLayout( false );
      ResumeLayout( false );
      PerformLayout();
    }
  }
}

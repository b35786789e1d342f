/*
 * Exports a logical view to a PDF. On load it lists a chart entry, one entry per note and a data
 * table entry, all checked. On save it walks the checked entries in list order: for each it builds
 * a fresh page, prints it into pdfReport between BeginDoc and EndDoc, and adds an outline entry
 * titled with the entry's text. Chart and table pages load images from chartFileName and
 * tableFileName, and note pages turn RTF note data into plain text through a hidden RichTextBox.
 * The caller must set logicView, and the image file names for the entries left checked, before the
 * dialog loads and saves.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BririMex.Observer.LogicLayer;
using BririMex.UI.Controls;

namespace BririMex.Observer {
	public class PDFPublishDlg : BaseDialog
	{
		private System.Windows.Forms.Label lblPDFFileName;
		private System.Windows.Forms.TextBox tbFileName;
		private System.Windows.Forms.Button btnBrowsFiles;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbReportTitle;
		private System.Windows.Forms.GroupBox gbOptions;
		private System.Windows.Forms.CheckedListBox clbNotes;
		private BririMex.PDFLIB.Report.SDReport pdfReport;
		internal BririMex.Observer.LogicLayer.Cube Cube;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		internal BririMex.Observer.LogicLayer.LogicalView logicView;
		/// <summary>
		/// Path of the image drawn on the chart page. It is opened with new Bitmap each time a
		/// chart page is built, so it must name a readable image whenever the Chart entry is
		/// checked.
		/// </summary>
		internal string chartFileName;
		/// <summary>
		/// Path of the image drawn on the table page. It is opened the same way whenever the Data
		/// Table entry is checked.
		/// </summary>
		internal string tableFileName;
		/// <summary>
		/// Checked entry OnSave is currently writing. Its type picks the page builder, and its text
		/// is the outline title and, for notes, the lookup key.
		/// </summary>
		private BoxItem PrintItem = null;
		/// <summary>
		/// Most recent outline entry added under the report's outline root. Each call to AddOutLine
		/// or sdPDFPage_PrintPage replaces it.
		/// </summary>
		private BririMex.PDFLIB.Report.SDOutlineEntry FOutline;
		private BririMex.PDFLIB.Report.SDPage pdfFirstPage;
		private BririMex.PDFLIB.Report.SDLayoutPanel lpTitle;
		private BririMex.PDFLIB.Report.SDLabel lblTitle;
		private BririMex.PDFLIB.Report.SDLayoutPanel sdLayoutPanel1;
		/// <summary>
		/// Hidden box used only as a converter: note RTF is assigned to Rtf and the plain Text is
		/// read back.
		/// </summary>
		private RichTextBox rtbTemp;
		private BririMex.PDFLIB.Report.SDImage imgChart;
		private BririMex.PDFLIB.Report.SDLayoutPanel lpNoteTitle;
		private BririMex.PDFLIB.Report.SDText txNote;
		private BririMex.PDFLIB.Report.SDPage pdfNotePage;
		private BririMex.PDFLIB.Report.SDLabel lbNoteTitle;
		private BririMex.PDFLIB.Report.SDLayoutPanel lpNoteText;
		private BririMex.PDFLIB.Report.SDPage pdfTablePage;
		private BririMex.PDFLIB.Report.SDLayoutPanel lpTableTitle;
		private BririMex.PDFLIB.Report.SDLabel lblTableTitle;
		private BririMex.PDFLIB.Report.SDLayoutPanel lpTableLayout;
		private BririMex.PDFLIB.Report.SDImage imgTable;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PDFPublishDlg() {
			InitializeComponent();
			// Turns outlines on so that the entries AddOutLine adds under OutlineRoot are used by
			// the report.
			pdfReport.UseOutlines = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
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
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PDFPublishDlg));
			this.lblPDFFileName = new System.Windows.Forms.Label();
			this.tbFileName = new System.Windows.Forms.TextBox();
			this.btnBrowsFiles = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tbReportTitle = new System.Windows.Forms.TextBox();
			this.gbOptions = new System.Windows.Forms.GroupBox();
			this.clbNotes = new System.Windows.Forms.CheckedListBox();
			this.pdfReport = new BririMex.PDFLIB.Report.SDReport();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.rtbTemp = new System.Windows.Forms.RichTextBox();
			this.gbOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPDFFileName
			// 
			this.lblPDFFileName.Location = new System.Drawing.Point(24, 64);
			this.lblPDFFileName.Name = "lblPDFFileName";
			this.lblPDFFileName.Size = new System.Drawing.Size(88, 16);
			this.lblPDFFileName.TabIndex = 1;
			this.lblPDFFileName.Text = "PDF File Name:";
			// 
			// tbFileName
			// 
			this.tbFileName.Location = new System.Drawing.Point(128, 64);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.Size = new System.Drawing.Size(216, 20);
			this.tbFileName.TabIndex = 2;
			this.tbFileName.Text = "";
			// 
			// btnBrowsFiles
			// 
			this.btnBrowsFiles.Location = new System.Drawing.Point(360, 64);
			this.btnBrowsFiles.Name = "btnBrowsFiles";
			this.btnBrowsFiles.TabIndex = 3;
			this.btnBrowsFiles.Text = "Browse...";
			this.btnBrowsFiles.Click += new System.EventHandler(this.btnBrowsFiles_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Report Title:";
			// 
			// tbReportTitle
			// 
			this.tbReportTitle.Location = new System.Drawing.Point(128, 104);
			this.tbReportTitle.Name = "tbReportTitle";
			this.tbReportTitle.Size = new System.Drawing.Size(424, 20);
			this.tbReportTitle.TabIndex = 5;
			this.tbReportTitle.Text = "";
			// 
			// gbOptions
			// 
			this.gbOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.clbNotes});
			this.gbOptions.Location = new System.Drawing.Point(24, 136);
			this.gbOptions.Name = "gbOptions";
			this.gbOptions.Size = new System.Drawing.Size(536, 192);
			this.gbOptions.TabIndex = 7;
			this.gbOptions.TabStop = false;
			this.gbOptions.Text = "Options";
			// 
			// clbNotes
			// 
			this.clbNotes.CheckOnClick = true;
			this.clbNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbNotes.Location = new System.Drawing.Point(3, 16);
			this.clbNotes.Name = "clbNotes";
			this.clbNotes.Size = new System.Drawing.Size(530, 169);
			this.clbNotes.TabIndex = 8;
			// 
			// pdfReport
			// 
			this.pdfReport.Author = null;
			this.pdfReport.CreationDate = new System.DateTime(2004, 12, 25, 15, 55, 29, 345);
			this.pdfReport.Creator = null;
			this.pdfReport.FileName = "default.pdf";
			this.pdfReport.Keywords = null;
			this.pdfReport.ModDate = new System.DateTime(0);
			this.pdfReport.Subject = null;
			this.pdfReport.Title = null;
			// 
			// rtbTemp
			// 
			this.rtbTemp.Location = new System.Drawing.Point(544, 56);
			this.rtbTemp.Name = "rtbTemp";
			this.rtbTemp.TabIndex = 8;
			this.rtbTemp.Text = "richTextBox1";
			this.rtbTemp.Visible = false;
			// 
			// PDFPublishDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(574, 339);
			this.Controls.Add(this.rtbTemp);
			this.Controls.Add(this.gbOptions);
			this.Controls.Add(this.tbReportTitle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnBrowsFiles);
			this.Controls.Add(this.tbFileName);
			this.Controls.Add(this.lblPDFFileName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PDFPublishDlg";
			this.Text = "Save to a PDF";
			this.Load += new System.EventHandler(this.PDFPublishDlg_Load);
			this.Controls.SetChildIndex(this.lblPDFFileName, 0);
			this.Controls.SetChildIndex(this.tbFileName, 0);
			this.Controls.SetChildIndex(this.btnBrowsFiles, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.tbReportTitle, 0);
			this.Controls.SetChildIndex(this.gbOptions, 0);
			this.Controls.SetChildIndex(this.rtbTemp, 0);
			this.gbOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void PDFPublishDlg_Load(object sender, System.EventArgs e) {
			// Defaults come from the view name, so a view called Sales gives the title Sales and
			// the file name Sales.pdf.
			tbReportTitle.Text = logicView.Name;
			tbFileName.Text = logicView.Name + ".pdf";
			// The list is rebuilt on each load in the fixed order chart, notes, data table, and
			// that order becomes the page order OnSave produces.
			clbNotes.Items.Clear();
			clbNotes.Items.Add(new BoxItem("Chart", BoxItemType.Chart), CheckState.Checked);
			// With no notes collection, the list holds just the chart and data table entries.
			if (logicView.Notes != null) {
				Note note;
				foreach (DictionaryEntry entry in logicView.Notes) {
					note = entry.Value as Note;
					// Each note is listed under its Name, and OnSave later uses that text as the
					// key into logicView.Notes.
					clbNotes.Items.Add(new BoxItem(note.Name,BoxItemType.Note), CheckState.Checked);
				}
			}
			clbNotes.Items.Add(new BoxItem("Data Table", BoxItemType.Table), CheckState.Checked);
		}

		private void btnBrowsFiles_Click(object sender, System.EventArgs e) {
			// Seeds the save dialog with the current name; on cancel the text box keeps its value.
			saveFileDialog.FileName = tbFileName.Text;
			if (saveFileDialog.ShowDialog() == DialogResult.OK) {
				tbFileName.Text = saveFileDialog.FileName;
			}
		}

		protected override void OnSave() {
			// Report metadata is filled just before writing: file name and title from the text
			// boxes, creation time from the clock, and creator from the application's product
			// name.
			pdfReport.FileName = tbFileName.Text;
			pdfReport.Author     = "Example Analytics Corp.";
			pdfReport.Title      = tbReportTitle.Text;
			pdfReport.CreationDate = DateTime.Now;
			pdfReport.Creator    = Application.ProductName;
			
			// Every page print must fall between BeginDoc and EndDoc. If nothing is checked, the
			// document is begun and ended with no pages printed.
			pdfReport.BeginDoc();

			// CheckedItems keeps list order, so checking only the chart and the data table gives a
			// two-page report with the chart first.
			foreach (object checkItem in clbNotes.CheckedItems) {
				PrintItem = checkItem as BoxItem;

				switch (PrintItem.type) {
					case BoxItemType.Chart:
						InitializeFirstPDFPage();
						pdfReport.Print(pdfFirstPage);
						// Page objects are rebuilt for every print, so the bitmap loaded from
						// chartFileName can be disposed as soon as the page is printed, which
						// releases the image file.
						imgChart.Picture.Dispose();
						break;
					case BoxItemType.Note:
						// The entry's text is the key into logicView.Notes, so that dictionary
						// must be keyed by the same names the list shows.
						Note note = logicView.Notes[PrintItem.item] as Note;
						InitializeNotePDFPage(note);
						pdfReport.Print(pdfNotePage);
						break;
					case BoxItemType.Table:
						InitializeTablePDFPage();
						pdfReport.Print(pdfTablePage);
						imgTable.Picture.Dispose();
						break;
				}
				// The outline entry is added after Print, once this entry's page has been printed.
				AddOutLine(PrintItem.item);
			}

			pdfReport.EndDoc();

			// Closes with an OK result only after EndDoc has run.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void AddOutLine(string str) {
			// While the report is on its first page, the document also gets an open action: an XYZ
			// destination at zoom 1.0, which is 100 percent.
			if (pdfReport.PageNumber == 1) {
				BririMex.PDFLIB.Report.SDDestination dest = pdfReport.CreateDestination();
				dest.DestinationType = BririMex.PDFLIB.Report.PdfDestinationType.XYZ;
				dest.Zoom = 1.0F;
				pdfReport.OpenAction(dest);
			}
			// Each call adds one top-level child under OutlineRoot, with a fresh destination whose
			// Top is 0.
			FOutline = pdfReport.OutlineRoot.AddChild();
			FOutline.Dest = pdfReport.CreateDestination();
			FOutline.Dest.Top = 0;
			FOutline.Title = str;
		}

		private void InitializeNotePDFPage(Note note) {
			// All note page objects are created anew on each call, so a report with several notes
			// never shares controls between pages.
			pdfNotePage = new BririMex.PDFLIB.Report.SDPage();
			lpNoteTitle = new BririMex.PDFLIB.Report.SDLayoutPanel();
			lbNoteTitle = new BririMex.PDFLIB.Report.SDLabel();
			lpNoteText = new BririMex.PDFLIB.Report.SDLayoutPanel();
			txNote = new BririMex.PDFLIB.Report.SDText();
			// 
			// pdfNotePage
			// 
			pdfNotePage.Controls.AddRange(new System.Windows.Forms.Control[] {
																				lpNoteText,
																				lpNoteTitle});
			pdfNotePage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(162)));
			pdfNotePage.Location = new System.Drawing.Point(16, 16);
			pdfNotePage.Name = "pdfNotePage";
			// The note page is 656 by 842, taller than the 600 by 552 chart and table pages. The
			// title panel runs from y 24 to 80 (24 + 56), and the text panel starts just below it
			// at y 88.
			pdfNotePage.Size = new System.Drawing.Size(656, 842);
			pdfNotePage.TabIndex = 0;
			pdfNotePage.Text = "sdPage1";
			// 
			// lpNoteTitle
			// 
			lpNoteTitle.BackColor = System.Drawing.SystemColors.Window;
			lpNoteTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   lbNoteTitle});
			lpNoteTitle.Location = new System.Drawing.Point(32, 24);
			lpNoteTitle.Name = "lpTitle";
			lpNoteTitle.Size = new System.Drawing.Size(584, 56);
			lpNoteTitle.TabIndex = 0;
			lpNoteTitle.Text = "sdLayoutPanel1";
			// 
			// lbNoteTitle
			// 
			lbNoteTitle.CharSpace = 0F;
			lbNoteTitle.FontBold = true;
			lbNoteTitle.FontColor = System.Drawing.Color.Blue;
			lbNoteTitle.FontName = BririMex.PDFLIB.Report.SdFontName.HELVETICA;
			lbNoteTitle.FontSize = 18F;
			lbNoteTitle.Location = new System.Drawing.Point(16, 16);
			lbNoteTitle.Name = "lbNoteTitle";
			lbNoteTitle.Size = new System.Drawing.Size(552, 24);
			lbNoteTitle.TabIndex = 0;
			// The heading shows the note's Name, the same text used for its list entry and outline
			// title.
			lbNoteTitle.Text = note.Name;
			lbNoteTitle.WordSpace = 0F;
			// 
			// lpNoteText
			// 
			lpNoteText.BackColor = System.Drawing.SystemColors.Window;
			lpNoteText.Controls.AddRange(new System.Windows.Forms.Control[] {
				txNote});
			lpNoteText.Location = new System.Drawing.Point(32, 88);
			lpNoteText.Name = "lpNoteText";
			lpNoteText.Size = new System.Drawing.Size(584, 504);
			lpNoteText.TabIndex = 1;
			lpNoteText.Text = "sdLayoutPanel1";
			//
			// txNote
			//
			txNote.CharSpace = 0F;
			txNote.Dock = System.Windows.Forms.DockStyle.Fill;
			txNote.FontColor = System.Drawing.Color.Black;
			txNote.FontName = BririMex.PDFLIB.Report.SdFontName.HELVETICA;
			txNote.FontSize = 14F;
			txNote.Leading = 14;
			// Reading Text back after assigning the RTF drops all formatting, and the whole plain
			// text goes in as a single entry of Lines.
			rtbTemp.Rtf = note.Data;
			txNote.Lines = new string[] { this.rtbTemp.Text };
			txNote.Location = new System.Drawing.Point(0, 0);
			txNote.Name = "txNote";
			txNote.NodeValue = null;
			txNote.Size = new System.Drawing.Size(584, 504);
			txNote.TabIndex = 0;
			txNote.WordSpace = 0F;
		}

		private void InitializeFirstPDFPage() {
			// The chart page has a title panel 80 high at y 24, and below it an image panel from y
			// 104 (24 + 80), 560 by 416, that the chart image fills.
			pdfFirstPage = new BririMex.PDFLIB.Report.SDPage();
			lpTitle = new BririMex.PDFLIB.Report.SDLayoutPanel();
			lblTitle = new BririMex.PDFLIB.Report.SDLabel();
			sdLayoutPanel1 = new BririMex.PDFLIB.Report.SDLayoutPanel();
			imgChart = new BririMex.PDFLIB.Report.SDImage();
			// 
			// pdfFirstPage
			// 
			pdfFirstPage.Controls.AddRange(new System.Windows.Forms.Control[] {
				sdLayoutPanel1,
				lpTitle});
			pdfFirstPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(162)));
			pdfFirstPage.Location = new System.Drawing.Point(32, 8);
			pdfFirstPage.Name = "pdfFirstPage";
			pdfFirstPage.Size = new System.Drawing.Size(600, 552);
			pdfFirstPage.TabIndex = 0;
			pdfFirstPage.Text = "sdPage1";
			// 
			// lpTitle
			// 
			lpTitle.BackColor = System.Drawing.SystemColors.Window;
			lpTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
				lblTitle});
			lpTitle.Location = new System.Drawing.Point(24, 24);
			lpTitle.Name = "lpTitle";
			lpTitle.Size = new System.Drawing.Size(560, 80);
			lpTitle.TabIndex = 0;
			lpTitle.Text = "sdLayoutPanel1";
			// 
			// lblTitle
			// 
			lblTitle.Alignment = BririMex.PDFLIB.Report.SDAlignment.CENTER;
			lblTitle.CharSpace = 0F;
			lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			lblTitle.FontBold = true;
			lblTitle.FontColor = System.Drawing.Color.MediumBlue;
			lblTitle.FontName = BririMex.PDFLIB.Report.SdFontName.HELVETICA;
			lblTitle.FontSize = 54F;
			lblTitle.Location = new System.Drawing.Point(0, 0);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new System.Drawing.Size(560, 80);
			lblTitle.TabIndex = 0;
			lblTitle.Text = "sdLabel1";
			lblTitle.WordSpace = 0F;
			// 
			// sdLayoutPanel1
			// 
			sdLayoutPanel1.BackColor = System.Drawing.SystemColors.Window;
			sdLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
				imgChart});
			sdLayoutPanel1.Location = new System.Drawing.Point(24, 104);
			sdLayoutPanel1.Name = "sdLayoutPanel1";
			sdLayoutPanel1.Size = new System.Drawing.Size(560, 416);
			sdLayoutPanel1.TabIndex = 1;
			sdLayoutPanel1.Text = "sdLayoutPanel1";
			// 
			// imgChart
			// 
			imgChart.Dock = System.Windows.Forms.DockStyle.Fill;
			imgChart.Location = new System.Drawing.Point(0, 0);
			imgChart.Name = "imgChart";
			imgChart.Picture = null;
			imgChart.Size = new System.Drawing.Size(560, 416);
			imgChart.TabIndex = 0;
			imgChart.Text = "sdImage1";
			// The bitmap opened here is disposed in OnSave right after this page is printed.
			imgChart.Picture = new System.Drawing.Bitmap(chartFileName);
			// The centred heading is set last to the report title typed in the dialog, replacing
			// the placeholder label text.
			lblTitle.Text = tbReportTitle.Text;
		}

		private void InitializeTablePDFPage() {
			// Same layout as the chart page, with the table image in place of the chart and a
			// fixed heading.
			pdfTablePage = new BririMex.PDFLIB.Report.SDPage();
			lpTableTitle = new BririMex.PDFLIB.Report.SDLayoutPanel();
			lblTableTitle = new BririMex.PDFLIB.Report.SDLabel();
			lpTableLayout = new BririMex.PDFLIB.Report.SDLayoutPanel();
			imgTable = new BririMex.PDFLIB.Report.SDImage();
			// 
			// pdfTablePage
			// 
			pdfTablePage.Controls.AddRange(new System.Windows.Forms.Control[] {
				lpTableLayout,
				lpTableTitle});
			pdfTablePage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(162)));
			pdfTablePage.Location = new System.Drawing.Point(32, 8);
			pdfTablePage.Name = "pdfFirstPage";
			pdfTablePage.Size = new System.Drawing.Size(600, 552);
			pdfTablePage.TabIndex = 0;
			pdfTablePage.Text = "sdPage1";
			// 
			// lpTableTitle
			// 
			lpTableTitle.BackColor = System.Drawing.SystemColors.Window;
			lpTableTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
				lblTableTitle});
			lpTableTitle.Location = new System.Drawing.Point(24, 24);
			lpTableTitle.Name = "lpTitle";
			lpTableTitle.Size = new System.Drawing.Size(560, 80);
			lpTableTitle.TabIndex = 0;
			lpTableTitle.Text = "sdLayoutPanel1";
			// 
			// lblTableTitle
			// 
			lblTableTitle.Alignment = BririMex.PDFLIB.Report.SDAlignment.CENTER;
			lblTableTitle.CharSpace = 0F;
			lblTableTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			lblTableTitle.FontBold = true;
			lblTableTitle.FontColor = System.Drawing.Color.MediumBlue;
			lblTableTitle.FontName = BririMex.PDFLIB.Report.SdFontName.HELVETICA;
			lblTableTitle.FontSize = 54F;
			lblTableTitle.Location = new System.Drawing.Point(0, 0);
			lblTableTitle.Name = "lblTitle";
			lblTableTitle.Size = new System.Drawing.Size(560, 80);
			lblTableTitle.TabIndex = 0;
			lblTableTitle.Text = "sdLabel1";
			lblTableTitle.WordSpace = 0F;
			// 
			// lpTableLayout
			// 
			lpTableLayout.BackColor = System.Drawing.SystemColors.Window;
			lpTableLayout.Controls.AddRange(new System.Windows.Forms.Control[] {
				imgTable});
			lpTableLayout.Location = new System.Drawing.Point(24, 104);
			lpTableLayout.Name = "sdLayoutPanel1";
			lpTableLayout.Size = new System.Drawing.Size(560, 416);
			lpTableLayout.TabIndex = 1;
			lpTableLayout.Text = "sdLayoutPanel1";
			// 
			// imgTable
			// 
			imgTable.Dock = System.Windows.Forms.DockStyle.Fill;
			imgTable.Location = new System.Drawing.Point(0, 0);
			imgTable.Name = "imgTable";
			imgTable.Picture = null;
			imgTable.Size = new System.Drawing.Size(560, 416);
			imgTable.TabIndex = 0;
			imgTable.Text = "sdImage1";
			// Loads the table image from tableFileName; OnSave disposes it after printing.
			imgTable.Picture = new System.Drawing.Bitmap(tableFileName);
			lblTableTitle.Text = "Table ";
		}

		/// <summary>
		/// Does the same outline work as AddOutLine but titles the entry with the report's page
		/// number, so page 3 gives "Page 3".
		/// </summary>
		private void sdPDFPage_PrintPage(object sender, BririMex.PDFLIB.Report.SDPrintPageEventArgs arg) {
			if (pdfReport.PageNumber == 1) {
				BririMex.PDFLIB.Report.SDDestination dest = pdfReport.CreateDestination();
				dest.DestinationType = BririMex.PDFLIB.Report.PdfDestinationType.XYZ;
				dest.Zoom = 1.0F;
				pdfReport.OpenAction(dest);
			}

			FOutline = pdfReport.OutlineRoot.AddChild();
			FOutline.Dest = pdfReport.CreateDestination();
			FOutline.Dest.Top = 0;
			FOutline.Title = "Page " + pdfReport.PageNumber.ToString();
		}

		private void sdGridPanel_BeforePrintChild(object sender, BririMex.PDFLIB.Report.SDPrintChildPanelEventArgs arg) {
		}

	}
}

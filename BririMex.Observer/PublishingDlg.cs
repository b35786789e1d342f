/*
 * Gathers the settings for publishing a LogicalView to a printer, a PDF file or an RTF file: a
 * report title, an output file name and which parts to include. The constructor stores the view
 * and output type, hides the file controls for printing and sets the window title. On load the
 * form fills in defaults from the view name and lists the chart, each note and the data table as
 * checked BoxItem entries. The Browse button opens a save dialog filtered by output type. OnSave
 * closes with OK and leaves the choices in the internal controls for the caller to read.
 */
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

using BririMex.Observer.LogicLayer ;
using BririMex.UI.Controls ;

namespace BririMex.Observer
{
	#region BoxItem
	/// <summary>
	/// BoxItem class for insertion to CheckListbox. All Notes and TagList and Table inserted to CheckListBox will 
	/// be a BoxItem.
	/// </summary>
	internal class BoxItem
	{
		/// <summary>
		/// The CheckedListBox shows this text, through ToString.
		/// </summary>
		internal string item;
		/// <summary>
		/// The type tells the entries apart even when a note's name matches a fixed label, such as
		/// a note named "Chart".
		/// </summary>
		internal BoxItemType type;

		internal BoxItem(string item, BoxItemType type)
		{
			this.item = item;
			this.type = type;
		}
		public override string ToString()
		{
			return item;
		}
	} 
	#endregion
	/// <summary>
	/// This form will fetch the data to be shown and the user input for process graph publishing.
	/// </summary>
	public class PublishingDlg : BaseDialog
	{
		#region Control defination
		private System.Windows.Forms.Label lblPDFFileName;
		internal System.Windows.Forms.TextBox tbFileName;
		private System.Windows.Forms.Button btnBrowsFiles;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.TextBox tbReportTitle;
		private System.Windows.Forms.GroupBox gbOptions;
		internal System.Windows.Forms.CheckedListBox clbNotes;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		#endregion


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Read on load for the default title, the file name and the notes listed.
		/// </summary>
		internal LogicalView  logicView = null;
		/// <summary>
		/// Controls which file controls are shown, the window title, the default extension and the
		/// browse filter.
		/// </summary>
		private PublishingDlgType dlgType;

		public PublishingDlg(LogicalView  view, PublishingDlgType type)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			logicView = view ;
			dlgType = type;

			// Printing goes straight to a printer, so the file name label, text box and Browse
			// button are hidden.
			lblPDFFileName.Visible = (dlgType != PublishingDlgType.Print);
			tbFileName.Visible = (dlgType != PublishingDlgType.Print);
			btnBrowsFiles.Visible = (dlgType != PublishingDlgType.Print);

			// There is no default branch, so any other type keeps the designer title "Save to a
			// PDF".
			switch (dlgType)
			{
				case PublishingDlgType.Print:
					this.Text = "Print to a printer";
					break;
				case PublishingDlgType.PDF:
					this.Text = "Print to a PDF file";
					break;
				case PublishingDlgType.RTF:
					this.Text = "Print to a Word compatible format";
					break;
			} // switch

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PublishingDlg));
			this.lblPDFFileName = new System.Windows.Forms.Label();
			this.tbFileName = new System.Windows.Forms.TextBox();
			this.btnBrowsFiles = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tbReportTitle = new System.Windows.Forms.TextBox();
			this.gbOptions = new System.Windows.Forms.GroupBox();
			this.clbNotes = new System.Windows.Forms.CheckedListBox();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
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
			// PublishingDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(574, 339);
			this.Controls.Add(this.gbOptions);
			this.Controls.Add(this.tbReportTitle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnBrowsFiles);
			this.Controls.Add(this.tbFileName);
			this.Controls.Add(this.lblPDFFileName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PublishingDlg";
			this.Text = "Save to a PDF";
			this.Load += new System.EventHandler(this.PublishingDlg_Load);
			this.Controls.SetChildIndex(this.lblPDFFileName,0);
			this.Controls.SetChildIndex(this.tbFileName,0);
			this.Controls.SetChildIndex(this.btnBrowsFiles,0);
			this.Controls.SetChildIndex(this.label2,0);
			this.Controls.SetChildIndex(this.tbReportTitle,0);
			this.Controls.SetChildIndex(this.gbOptions,0);
			this.gbOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rebuilds the list each time the form loads, with the chart first, then each note, then
		/// the data table, all checked.
		/// </summary>
		private void PublishingDlg_Load(object sender, System.EventArgs e)
		{
			// For a view named "Sales", the title becomes "Sales" and the file name becomes
			// "Sales.rtf" for RTF, or "Sales.pdf" for PDF and Print.
			tbReportTitle.Text = logicView.Name;
			// The defaults come from the view name, with the extension of the output.
			tbFileName.Text = logicView.Name+(dlgType == PublishingDlgType.RTF ? ".rtf" : ".pdf");
			// Clearing first stops a repeated load from listing the entries twice.
			clbNotes.Items.Clear();

			clbNotes.Items.Add(new BoxItem("Chart", BoxItemType.Chart),CheckState.Checked);
			// With no notes, only Chart and Data Table are listed.
			if( logicView.Notes!= null)
			{
				// Notes are listed in the collection's enumeration order under each Note's Name;
				// the keys are not used.
				foreach( DictionaryEntry  entry in logicView.Notes)
				{
					Note note = entry.Value as Note ;
					clbNotes.Items.Add(new BoxItem(note.Name,BoxItemType.Note),CheckState.Checked);
				}
			}

			clbNotes.Items.Add(new BoxItem("Data Table",BoxItemType.Table),CheckState.Checked);
		}

		private void btnBrowsFiles_Click(object sender, System.EventArgs e)
		{
			// Browsing starts from the name already typed or defaulted.
			saveFileDialog.FileName = tbFileName.Text;
			// Print has no case here, but the Browse button is hidden for Print.
			switch (dlgType)
			{
				case PublishingDlgType.PDF:
					saveFileDialog.DefaultExt = "pdf";
					saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
			        break;
				case PublishingDlgType.RTF:
					saveFileDialog.DefaultExt = "rtf";
					saveFileDialog.Filter = "RTF files (*.rtf)|*.rtf|All files (*.*)|*.*";
			        break;
			}
			DialogResult dr  = saveFileDialog.ShowDialog();
			// Cancelling the save dialog leaves the typed name unchanged.
			if( dr ==DialogResult.OK)
			{
				tbFileName.Text = saveFileDialog.FileName;
			}

		}

		protected override void OnSave()
		{
			// Nothing is validated here; the caller reads the title, file name and checked items
			// after the OK result.
			DialogResult = DialogResult.OK ;
			Close() ;
		}

	};
}

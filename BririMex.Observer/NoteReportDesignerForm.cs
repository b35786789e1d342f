/*
 * Builds a fixed note-page layout from report controls: a page holding a title panel with a bold
 * blue 18-point label, and a second panel whose 14-point text block fills it. The constructor
 * calls InitializeComponent, where the suspend/resume pairs hold off layout until every child is
 * added.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BririMex.PDFLIB.Report;

namespace BririMex.Observer
{
	/// <summary>
	/// Design-time layout for a note page: a bold title label above a text block that fills its
	/// panel.
	/// </summary>
	public class NoteReportDesignerForm : System.Windows.Forms.Form
	{
		private BririMex.PDFLIB.Report.SDLayoutPanel lpTitle;
		/// <summary>
		/// Docked to Fill, so resizing lpNoteText (584 x 504) resizes this text block with it.
		/// </summary>
		private BririMex.PDFLIB.Report.SDText txNote;
		private BririMex.PDFLIB.Report.SDPage pdfNotePage;
		private BririMex.PDFLIB.Report.SDLabel lbNoteTitle;
		/// <summary>
		/// Placed below lpTitle: the title panel ends at 24 + 56 = 80, so y 88 leaves an 8-unit
		/// gap.
		/// </summary>
		private BririMex.PDFLIB.Report.SDLayoutPanel lpNoteText;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NoteReportDesignerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless something assigns it, so this check keeps disposal
				// from throwing.
				if (components != null) 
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
			this.pdfNotePage = new BririMex.PDFLIB.Report.SDPage();
			this.lpTitle = new BririMex.PDFLIB.Report.SDLayoutPanel();
			this.lbNoteTitle = new BririMex.PDFLIB.Report.SDLabel();
			this.lpNoteText = new BririMex.PDFLIB.Report.SDLayoutPanel();
			this.txNote = new BririMex.PDFLIB.Report.SDText();
			this.pdfNotePage.SuspendLayout();
			this.lpTitle.SuspendLayout();
			this.lpNoteText.SuspendLayout();
			this.SuspendLayout();
			// 
			// pdfNotePage
			// 
			this.pdfNotePage.Controls.Add(this.lpNoteText);
			this.pdfNotePage.Controls.Add(this.lpTitle);
			this.pdfNotePage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(162)));
			this.pdfNotePage.Location = new System.Drawing.Point(16, 16);
			this.pdfNotePage.Name = "pdfNotePage";
			this.pdfNotePage.Size = new System.Drawing.Size(656, 842);
			this.pdfNotePage.TabIndex = 0;
			this.pdfNotePage.Text = "sdPage1";
			// 
			// lpTitle
			// 
			this.lpTitle.BackColor = System.Drawing.SystemColors.Window;
			this.lpTitle.Controls.Add(this.lbNoteTitle);
			this.lpTitle.Location = new System.Drawing.Point(32, 24);
			this.lpTitle.Name = "lpTitle";
			this.lpTitle.Size = new System.Drawing.Size(584, 56);
			this.lpTitle.TabIndex = 0;
			this.lpTitle.Text = "sdLayoutPanel1";
			// 
			// lbNoteTitle
			// 
			this.lbNoteTitle.CharSpace = 0F;
			this.lbNoteTitle.FontBold = true;
			this.lbNoteTitle.FontColor = System.Drawing.Color.Blue;
			this.lbNoteTitle.FontName = BririMex.PDFLIB.Report.SdFontName.FONTNAME_TIMES_ROMAN;
			this.lbNoteTitle.FontSize = 18F;
			this.lbNoteTitle.Location = new System.Drawing.Point(16, 16);
			this.lbNoteTitle.Name = "lbNoteTitle";
			this.lbNoteTitle.Size = new System.Drawing.Size(552, 24);
			this.lbNoteTitle.TabIndex = 0;
			this.lbNoteTitle.Text = "sdLabel1";
			this.lbNoteTitle.WordSpace = 0F;
			// 
			// lpNoteText
			// 
			this.lpNoteText.BackColor = System.Drawing.SystemColors.Window;
			this.lpNoteText.Controls.Add(this.txNote);
			this.lpNoteText.Location = new System.Drawing.Point(32, 88);
			this.lpNoteText.Name = "lpNoteText";
			this.lpNoteText.Size = new System.Drawing.Size(584, 504);
			this.lpNoteText.TabIndex = 1;
			this.lpNoteText.Text = "sdLayoutPanel1";
			// 
			// txNote
			// 
			this.txNote.CharSpace = 0F;
			this.txNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txNote.FontColor = System.Drawing.Color.Black;
			this.txNote.FontName = BririMex.PDFLIB.Report.SdFontName.FONTNAME_TIMES_ROMAN;
			this.txNote.FontSize = 14F;
			this.txNote.Leading = 14F;
			this.txNote.Lines = new string[] {
												 "sdText1"};
			this.txNote.Location = new System.Drawing.Point(0, 0);
			this.txNote.Name = "txNote";
			this.txNote.NodeValue = null;
			this.txNote.Size = new System.Drawing.Size(584, 504);
			this.txNote.TabIndex = 0;
			this.txNote.WordSpace = 0F;
			// 
			// NoteReportDesignerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 647);
			this.Controls.Add(this.pdfNotePage);
			this.Name = "NoteReportDesignerForm";
			this.Text = "NoteReportDesignerForm";
			this.pdfNotePage.ResumeLayout(false);
			this.lpTitle.ResumeLayout(false);
			this.lpNoteText.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

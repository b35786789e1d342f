/*
 * Dialog for editing a note's title and body. The caller assigns noteData before showing it. On
 * load, the note's Name fills the title box and its Data fills the editor control. OnSave writes
 * both back, sets the result to OK and closes. A null noteData leaves the fields empty, and saving
 * still returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BririMex.UI.Controls;
using BririMex.Observer.LogicLayer;

namespace BririMex.Observer
{
	public class NoteEditorDlg : BaseDialog
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox tbTitle;
		private BririMex.UI.Controls.NoteEditor neEditor;
		/// <summary>
		/// Must be set before the dialog loads. OnSave writes into this same object, so the caller
		/// sees the edits without reading them back.
		/// </summary>
		public BririMex.Observer.LogicLayer.Note noteData;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public NoteEditorDlg()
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
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NoteEditorDlg));
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbTitle = new System.Windows.Forms.TextBox();
			this.neEditor = new BririMex.UI.Controls.NoteEditor();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(16, 64);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(32, 23);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Title:";
			// 
			// tbTitle
			// 
			this.tbTitle.Location = new System.Drawing.Point(64, 64);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(544, 20);
			this.tbTitle.TabIndex = 2;
			this.tbTitle.Text = "";
			// 
			// neEditor
			// 
			this.neEditor.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.neEditor.Location = new System.Drawing.Point(16, 96);
			this.neEditor.Name = "neEditor";
			this.neEditor.Size = new System.Drawing.Size(632, 272);
			this.neEditor.TabIndex = 3;
			// 
			// NoteEditorDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 381);
			this.Controls.Add(this.neEditor);
			this.Controls.Add(this.tbTitle);
			this.Controls.Add(this.lblTitle);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "NoteEditorDlg";
			this.Text = "Note Editor";
			this.Load += new System.EventHandler(this.NoteEditorDlg_Load);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.tbTitle, 0);
			this.Controls.SetChildIndex(this.neEditor, 0);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnSave()
		{
			if (noteData!=null)
			{
				noteData.Name=tbTitle.Text;
				noteData.Data=neEditor.NoteData;
			}
			DialogResult=DialogResult.OK;
			Close();
		}

		private void NoteEditorDlg_Load(object sender, System.EventArgs e)
		{
			if (noteData!=null)
			{
				tbTitle.Text=noteData.Name;
				neEditor.NoteData=noteData.Data;
			}
		}

	}
}

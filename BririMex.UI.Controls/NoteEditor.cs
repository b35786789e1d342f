using System;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// An editor for a rich-text note.
	/// </summary>
	public class NoteEditor : UserControl
	{
		private RichTextBox rtbNote;

		public NoteEditor()
		{
			rtbNote = new RichTextBox();
			rtbNote.Dock = DockStyle.Fill;
			Controls.Add(rtbNote);
		}

		/// <summary>
		/// The note as RTF; null or empty clears it.
		/// </summary>
		public string NoteData
		{
			get { return rtbNote.Rtf; }
			set
			{
				if(value == null || value.Length == 0)
				{
					rtbNote.Clear();
				}
				else
				{
					rtbNote.Rtf = value;
				}
			}
		}
	}
}

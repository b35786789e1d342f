using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// A RichTextBox that prints its text page by page. The text is printed plain, in the
	/// control's Font and ForeColor, wrapped inside the page margins.
	/// </summary>
	public class RichTextBoxPrintCtrl : RichTextBox
	{
		/// <summary>
		/// Draws the text from charFrom (up to charTo) inside e.MarginBounds and returns the index
		/// of the first character that did not fit; at least one character is printed when any
		/// remains, so each call advances.
		/// </summary>
		public int Print(int charFrom, int charTo, PrintPageEventArgs e)
		{
			string text = Text;
			charTo = Math.Min(charTo, text.Length);
			if(charFrom >= charTo)
			{
				return charTo;
			}

			string rest = text.Substring(charFrom, charTo - charFrom);
			Graphics g = e.Graphics;
			RectangleF area = e.MarginBounds;
			GraphicsUnit unit = g.PageUnit;
			// Mono's printer Graphics, the one with no visible clip bounds, lays text out in points
			// whatever its PageUnit, so there the text is measured and drawn in points
			// (MarginBounds is in hundredths of an inch).
			if(g.VisibleClipBounds.IsEmpty)
			{
				g.PageUnit = GraphicsUnit.Point;
				area = new RectangleF(area.X * 0.72f, area.Y * 0.72f, area.Width * 0.72f, area.Height * 0.72f);
			}

			StringFormat format = new StringFormat();
			// Only whole lines are laid out, so what is measured as fitting is drawn whole.
			format.FormatFlags = StringFormatFlags.LineLimit;
			int fitted;
			int lines;
			g.MeasureString(rest, Font, area.Size, format, out fitted, out lines);
			if(fitted < 1)
			{
				fitted = 1;
			}

			Brush brush = new SolidBrush(ForeColor);
			g.DrawString(rest.Substring(0, fitted), Font, brush, area, format);
			brush.Dispose();
			format.Dispose();
			g.PageUnit = unit;

			// A line break right after the last whole line ends that line; the next page does not
			// start with it as an empty line.
			if(fitted < rest.Length && rest[fitted] == '\n')
			{
				fitted++;
			}
			return charFrom + fitted;
		}
	}
}

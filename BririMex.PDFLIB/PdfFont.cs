using System;
using System.Text;

namespace BririMex.PDFLIB.Report
{
	/// <summary>
	/// The PDF base fonts the report uses: their names, the widths of the characters 32..126
	/// (in 1/1000 of the font size) and the WinAnsiEncoding of the text drawn with them.
	/// </summary>
	internal class PdfFont
	{
		internal const int Helvetica = 0;
		internal const int HelveticaBold = 1;
		internal const int TimesRoman = 2;
		internal const int TimesBold = 3;

		internal static readonly string[] Names = { "Helvetica", "Helvetica-Bold", "Times-Roman", "Times-Bold" };

		private static readonly int[][] Widths = {
			new int[] { 278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
				556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
				1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
				667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
				333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
				556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584 },
			new int[] { 278, 333, 474, 556, 556, 889, 722, 238, 333, 333, 389, 584, 278, 333, 278, 278,
				556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 333, 333, 584, 584, 584, 611,
				975, 722, 722, 722, 722, 667, 611, 778, 722, 278, 556, 722, 611, 833, 722, 778,
				667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 333, 278, 333, 584, 556,
				333, 556, 611, 556, 611, 556, 333, 611, 611, 278, 278, 556, 278, 889, 611, 611,
				611, 611, 389, 556, 333, 611, 556, 778, 556, 556, 500, 389, 280, 389, 584 },
			new int[] { 250, 333, 408, 500, 500, 833, 778, 180, 333, 333, 500, 564, 250, 333, 250, 278,
				500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 278, 278, 564, 564, 564, 444,
				921, 722, 667, 667, 722, 611, 556, 722, 722, 333, 389, 722, 611, 889, 722, 722,
				556, 722, 667, 556, 611, 722, 722, 944, 722, 722, 611, 333, 278, 333, 469, 500,
				333, 444, 500, 444, 500, 444, 333, 500, 500, 278, 278, 500, 278, 778, 500, 500,
				500, 500, 333, 389, 278, 500, 500, 722, 500, 500, 444, 480, 200, 480, 541 },
			new int[] { 250, 333, 555, 500, 500, 1000, 833, 278, 333, 333, 500, 570, 250, 333, 250, 278,
				500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 333, 333, 570, 570, 570, 500,
				930, 722, 667, 722, 722, 667, 611, 778, 778, 389, 500, 778, 667, 944, 722, 778,
				611, 778, 722, 556, 667, 722, 722, 1000, 722, 722, 667, 333, 278, 333, 581, 500,
				333, 500, 556, 444, 556, 444, 333, 500, 556, 278, 333, 556, 278, 833, 556, 500,
				556, 556, 444, 389, 333, 556, 500, 722, 500, 500, 444, 394, 220, 394, 520 }
		};

		/// <summary>
		/// Keeps the characters of WinAnsiEncoding that map to themselves (32..126, 160..255),
		/// turns a tab into a space and every other character into '?'.
		/// </summary>
		internal static string Encode(string text)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (c == '\t')
					sb.Append(' ');
				else if ((c >= ' ' && c <= '~') || (c >= '\u00A0' && c <= '\u00FF'))
					sb.Append(c);
				else
					sb.Append('?');
			}
			return sb.ToString();
		}

		/// <summary>
		/// Width in points of encoded text, with Tc added after every character and Tw after
		/// every space. Latin-1 letters take the width of their unaccented letter.
		/// </summary>
		internal static float Measure(string text, int font, float size, float charSpace, float wordSpace)
		{
			int units = 0;
			float extra = 0;
			foreach (char ch in text)
			{
				char c = ch;
				if (c > '~')
				{
					string d = c.ToString().Normalize(NormalizationForm.FormKD);
					c = (d[0] >= ' ' && d[0] <= '~') ? d[0] : 'o';
				}
				units += Widths[font][c - 32];
				extra += charSpace;
				if (ch == ' ')
					extra += wordSpace;
			}
			return units * size / 1000 + extra;
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.PDFLIB.Report
{
	/// <summary>
	/// The base fonts a label or text can be drawn with.
	/// </summary>
	public enum SdFontName
	{
		HELVETICA,
		FONTNAME_TIMES_ROMAN,
		TimesBold
	}

	/// <summary>
	/// Horizontal placement of a label's text inside its bounds.
	/// </summary>
	public enum SDAlignment
	{
		Left,
		CENTER,
		Right
	}

	/// <summary>
	/// One page of a report. Its Size is the page size in points; its children are placed by
	/// their Location, Size and Dock.
	/// </summary>
	public class SDPage : Panel
	{
	}

	/// <summary>
	/// A panel that groups report items on a page.
	/// </summary>
	public class SDLayoutPanel : Panel
	{
	}

	/// <summary>
	/// A picture drawn scaled into its bounds, keeping its proportions.
	/// </summary>
	public class SDImage : Control
	{
		private Image picture;

		public Image Picture
		{
			get { return picture; }
			set { picture = value; }
		}
	}

	/// <summary>
	/// The font members shared by SDLabel and SDText.
	/// </summary>
	public abstract class SDFontControl : Control
	{
		private SdFontName fontName = SdFontName.HELVETICA;
		private float fontSize = 10;
		private bool fontBold;
		private Color fontColor = Color.Black;
		private float charSpace;
		private float wordSpace;

		public SdFontName FontName
		{
			get { return fontName; }
			set { fontName = value; }
		}

		/// <summary>
		/// Font size in points.
		/// </summary>
		public float FontSize
		{
			get { return fontSize; }
			set { fontSize = value; }
		}

		public bool FontBold
		{
			get { return fontBold; }
			set { fontBold = value; }
		}

		public Color FontColor
		{
			get { return fontColor; }
			set { fontColor = value; }
		}

		/// <summary>
		/// Extra space in points after every character (PDF Tc).
		/// </summary>
		public float CharSpace
		{
			get { return charSpace; }
			set { charSpace = value; }
		}

		/// <summary>
		/// Extra space in points after every space character (PDF Tw).
		/// </summary>
		public float WordSpace
		{
			get { return wordSpace; }
			set { wordSpace = value; }
		}

		/// <summary>
		/// The PdfFont face for FontName and FontBold.
		/// </summary>
		internal int PdfFontIndex
		{
			get
			{
				if (fontName == SdFontName.HELVETICA)
					return fontBold ? PdfFont.HelveticaBold : PdfFont.Helvetica;
				if (fontName == SdFontName.TimesBold || fontBold)
					return PdfFont.TimesBold;
				return PdfFont.TimesRoman;
			}
		}

		internal float Measure(string encoded)
		{
			return PdfFont.Measure(encoded, PdfFontIndex, fontSize, charSpace, wordSpace);
		}
	}

	/// <summary>
	/// One line of text, vertically centred in its bounds and placed by Alignment.
	/// </summary>
	public class SDLabel : SDFontControl
	{
		private SDAlignment alignment = SDAlignment.Left;

		public SDAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}
	}

	/// <summary>
	/// Text wrapped at word boundaries inside its bounds, drawn from the top line by line,
	/// Leading points apart. What does not fit above the bottom is cut off.
	/// </summary>
	public class SDText : SDFontControl
	{
		private string[] lines;
		private float leading = 12;
		private object nodeValue;

		/// <summary>
		/// The paragraphs; each entry may itself contain line breaks.
		/// </summary>
		public string[] Lines
		{
			get { return lines; }
			set { lines = value; }
		}

		/// <summary>
		/// Distance between two baselines, in points.
		/// </summary>
		public float Leading
		{
			get { return leading; }
			set { leading = value; }
		}

		public object NodeValue
		{
			get { return nodeValue; }
			set { nodeValue = value; }
		}
	}

	public class SDPrintPageEventArgs : EventArgs
	{
	}

	public class SDPrintChildPanelEventArgs : EventArgs
	{
	}
}

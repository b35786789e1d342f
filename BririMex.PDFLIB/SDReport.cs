using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BririMex.PDFLIB.Report
{
	/// <summary>
	/// Writes a PDF file: BeginDoc, one Print for each page, EndDoc. Bookmarks go under
	/// OutlineRoot; the document properties go into the document information dictionary.
	/// </summary>
	public class SDReport : System.ComponentModel.Component
	{
		private string author;
		private string title;
		private string subject;
		private string keywords;
		private string creator;
		private DateTime creationDate = DateTime.Now;
		private DateTime modDate = new DateTime(0);
		private string fileName = "default.pdf";
		private bool useOutlines;
		private SDOutlineEntry outlineRoot = new SDOutlineEntry();
		private SDDestination openAction;

		/// <summary>
		/// The bodies of the PDF objects; object n is at index n - 1.
		/// </summary>
		private ArrayList objects;
		/// <summary>
		/// The object numbers of the printed pages.
		/// </summary>
		private ArrayList pages;
		/// <summary>
		/// The object number of each PdfFont face, 0 while no page uses it.
		/// </summary>
		private int[] fontObjects;

		// The page being printed (or printed last): its content, height and resources.
		private StringBuilder content;
		private float pageHeight;
		private bool[] pageFonts;
		private StringBuilder fontResources;
		private StringBuilder imageResources;

		private const int CatalogObject = 1;
		private const int PagesObject = 2;
		private const int InfoObject = 3;

		public string Author
		{
			get { return author; }
			set { author = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}

		public string Keywords
		{
			get { return keywords; }
			set { keywords = value; }
		}

		public string Creator
		{
			get { return creator; }
			set { creator = value; }
		}

		public DateTime CreationDate
		{
			get { return creationDate; }
			set { creationDate = value; }
		}

		/// <summary>
		/// The modification date; DateTime(0) leaves it out of the document.
		/// </summary>
		public DateTime ModDate
		{
			get { return modDate; }
			set { modDate = value; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		/// <summary>
		/// When true, the viewer shows the bookmarks when the document opens.
		/// </summary>
		public bool UseOutlines
		{
			get { return useOutlines; }
			set { useOutlines = value; }
		}

		/// <summary>
		/// The invisible root of the bookmarks; its children are the top-level bookmarks.
		/// </summary>
		public SDOutlineEntry OutlineRoot
		{
			get { return outlineRoot; }
		}

		/// <summary>
		/// The number of pages printed so far.
		/// </summary>
		public int PageNumber
		{
			get { return pages == null ? 0 : pages.Count; }
		}

		/// <summary>
		/// Starts a new document with no pages, no bookmarks and no open action.
		/// </summary>
		public void BeginDoc()
		{
			objects = new ArrayList();
			pages = new ArrayList();
			fontObjects = new int[PdfFont.Names.Length];
			outlineRoot = new SDOutlineEntry();
			openAction = null;
			Reserve();
			Reserve();
			Reserve();
		}

		/// <summary>
		/// Adds a page of the page's Size, in points, with the page's items drawn on it.
		/// </summary>
		public void Print(SDPage page)
		{
			content = new StringBuilder();
			pageHeight = page.Height;
			pageFonts = new bool[PdfFont.Names.Length];
			fontResources = new StringBuilder();
			imageResources = new StringBuilder();
			DrawChildren(page, new RectangleF(0, 0, page.Width, page.Height));

			int contents = AddStream("", Encoding.ASCII.GetBytes(content.ToString()));
			int number = Add("<< /Type /Page /Parent " + PagesObject + " 0 R /MediaBox [0 0 " + page.Width + " " + page.Height
				+ "] /Resources << /Font <<" + fontResources + " >> /XObject <<" + imageResources + " >> >> /Contents "
				+ contents + " 0 R >>");
			pages.Add(number);
		}

		/// <summary>
		/// A destination on the page printed last, showing its top edge.
		/// </summary>
		public SDDestination CreateDestination()
		{
			return new SDDestination((int)pages[pages.Count - 1], pageHeight);
		}

		/// <summary>
		/// Makes the viewer open the document at the destination.
		/// </summary>
		public void OpenAction(SDDestination dest)
		{
			openAction = dest;
		}

		/// <summary>
		/// Writes the document to FileName.
		/// </summary>
		public void EndDoc()
		{
			StringBuilder kids = new StringBuilder();
			foreach (int page in pages)
				kids.Append(" " + page + " 0 R");
			Set(PagesObject, "<< /Type /Pages /Kids [" + kids + " ] /Count " + pages.Count + " >>");

			StringBuilder catalog = new StringBuilder("<< /Type /Catalog /Pages " + PagesObject + " 0 R");
			if (outlineRoot.Children.Count > 0)
			{
				int outlines = Reserve();
				WriteOutline(outlineRoot, outlines, 0, 0, 0);
				catalog.Append(" /Outlines " + outlines + " 0 R");
			}
			if (useOutlines)
				catalog.Append(" /PageMode /UseOutlines");
			if (openAction != null)
				catalog.Append(" /OpenAction " + openAction.ToPdf());
			Set(CatalogObject, catalog + " >>");

			StringBuilder info = new StringBuilder("<<");
			AppendInfo(info, "Title", title);
			AppendInfo(info, "Author", author);
			AppendInfo(info, "Subject", subject);
			AppendInfo(info, "Keywords", keywords);
			AppendInfo(info, "Creator", creator);
			if (creationDate.Ticks != 0)
				info.Append(" /CreationDate " + PdfDate(creationDate));
			if (modDate.Ticks != 0)
				info.Append(" /ModDate " + PdfDate(modDate));
			Set(InfoObject, info + " >>");

			using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				Write(file, "%PDF-1.4\n%");
				file.Write(new byte[] { 0xE2, 0xE3, 0xCF, 0xD3, 0x0A }, 0, 5);
				long[] offsets = new long[objects.Count];
				for (int i = 0; i < objects.Count; i++)
				{
					offsets[i] = file.Position;
					Write(file, (i + 1) + " 0 obj\n");
					byte[] body = (byte[])objects[i];
					file.Write(body, 0, body.Length);
					Write(file, "\nendobj\n");
				}
				long xref = file.Position;
				StringBuilder table = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
				foreach (long offset in offsets)
					table.Append(offset.ToString("0000000000") + " 00000 n \n");
				table.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root " + CatalogObject + " 0 R /Info "
					+ InfoObject + " 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
				Write(file, table.ToString());
			}
		}

		/// <summary>
		/// Writes an outline item (or, with parent 0, the outline dictionary) and its children,
		/// and returns the number of its descendants.
		/// </summary>
		private int WriteOutline(SDOutlineEntry entry, int number, int parent, int prev, int next)
		{
			int[] children = new int[entry.Children.Count];
			for (int i = 0; i < children.Length; i++)
				children[i] = Reserve();
			int count = 0;
			for (int i = 0; i < children.Length; i++)
			{
				count += 1 + WriteOutline((SDOutlineEntry)entry.Children[i], children[i], number,
					i > 0 ? children[i - 1] : 0, i < children.Length - 1 ? children[i + 1] : 0);
			}

			StringBuilder d = new StringBuilder("<<");
			if (parent == 0)
				d.Append(" /Type /Outlines");
			else
			{
				d.Append(" /Title " + PdfString(entry.Title == null ? "" : entry.Title) + " /Parent " + parent + " 0 R");
				if (prev != 0)
					d.Append(" /Prev " + prev + " 0 R");
				if (next != 0)
					d.Append(" /Next " + next + " 0 R");
				if (entry.Dest != null)
					d.Append(" /Dest " + entry.Dest.ToPdf());
			}
			if (children.Length > 0)
				d.Append(" /First " + children[0] + " 0 R /Last " + children[children.Length - 1] + " 0 R /Count " + count);
			Set(number, d + " >>");
			return count;
		}

		/// <summary>
		/// Draws the children of a control, back to front, inside the area (page coordinates
		/// from the top left). Docked children take their part of what the earlier docked ones
		/// left, in the order WinForms docks them; the others are placed by Location and Size.
		/// </summary>
		private void DrawChildren(Control parent, RectangleF area)
		{
			RectangleF free = area;
			for (int i = parent.Controls.Count - 1; i >= 0; i--)
			{
				Control child = parent.Controls[i];
				RectangleF bounds;
				switch (child.Dock)
				{
					case DockStyle.Fill:
						bounds = free;
						break;
					case DockStyle.Top:
						bounds = new RectangleF(free.X, free.Y, free.Width, child.Height);
						free = RectangleF.FromLTRB(free.Left, free.Top + child.Height, free.Right, free.Bottom);
						break;
					case DockStyle.Bottom:
						bounds = new RectangleF(free.X, free.Bottom - child.Height, free.Width, child.Height);
						free.Height -= child.Height;
						break;
					case DockStyle.Left:
						bounds = new RectangleF(free.X, free.Y, child.Width, free.Height);
						free = RectangleF.FromLTRB(free.Left + child.Width, free.Top, free.Right, free.Bottom);
						break;
					case DockStyle.Right:
						bounds = new RectangleF(free.Right - child.Width, free.Y, child.Width, free.Height);
						free.Width -= child.Width;
						break;
					default:
						bounds = new RectangleF(area.X + child.Left, area.Y + child.Top, child.Width, child.Height);
						break;
				}

				if (child is SDLabel)
					DrawLabel((SDLabel)child, bounds);
				else if (child is SDText)
					DrawText((SDText)child, bounds);
				else if (child is SDImage)
					DrawImage(((SDImage)child).Picture, bounds);
				DrawChildren(child, bounds);
			}
		}

		private void DrawLabel(SDLabel label, RectangleF bounds)
		{
			if (label.Text == null || label.Text.Length == 0)
				return;
			string text = PdfFont.Encode(label.Text);
			float width = label.Measure(text);
			float x = bounds.X;
			if (label.Alignment == SDAlignment.CENTER)
				x += (bounds.Width - width) / 2;
			else if (label.Alignment == SDAlignment.Right)
				x = bounds.Right - width;
			float baseline = bounds.Y + (bounds.Height + 0.7F * label.FontSize) / 2;

			BeginText(label, bounds);
			content.Append("1 0 0 1 " + Num(x) + " " + Num(pageHeight - baseline) + " Tm " + PdfLiteral(text) + " Tj\n");
			content.Append("ET Q\n");
		}

		private void DrawText(SDText text, RectangleF bounds)
		{
			ArrayList lines = Wrap(text, bounds.Width);
			BeginText(text, bounds);
			float baseline = bounds.Y + text.FontSize;
			foreach (string line in lines)
			{
				if (baseline + 0.2F * text.FontSize > bounds.Bottom)
					break;
				if (line.Length > 0)
					content.Append("1 0 0 1 " + Num(bounds.X) + " " + Num(pageHeight - baseline) + " Tm " + PdfLiteral(line) + " Tj\n");
				baseline += text.Leading;
			}
			content.Append("ET Q\n");
		}

		/// <summary>
		/// Clips to the bounds and starts a text object in the control's font, colour and spacing.
		/// </summary>
		private void BeginText(SDFontControl control, RectangleF bounds)
		{
			int font = control.PdfFontIndex;
			if (fontObjects[font] == 0)
			{
				fontObjects[font] = Add("<< /Type /Font /Subtype /Type1 /BaseFont /" + PdfFont.Names[font]
					+ " /Encoding /WinAnsiEncoding >>");
			}
			if (!pageFonts[font])
			{
				pageFonts[font] = true;
				fontResources.Append(" /F" + (font + 1) + " " + fontObjects[font] + " 0 R");
			}
			Color color = control.FontColor;
			content.Append("q " + Num(bounds.X) + " " + Num(pageHeight - bounds.Bottom) + " " + Num(bounds.Width) + " "
				+ Num(bounds.Height) + " re W n\nBT /F" + (font + 1) + " " + Num(control.FontSize) + " Tf "
				+ Num(color.R / 255F) + " " + Num(color.G / 255F) + " " + Num(color.B / 255F) + " rg "
				+ Num(control.CharSpace) + " Tc " + Num(control.WordSpace) + " Tw\n");
		}

		/// <summary>
		/// Breaks the text's Lines into lines no wider than width: at spaces, and inside words
		/// that are wider than a line by themselves.
		/// </summary>
		private static ArrayList Wrap(SDText text, float width)
		{
			ArrayList result = new ArrayList();
			if (text.Lines == null)
				return result;
			foreach (string entry in text.Lines)
			{
				string[] paragraphs = (entry == null ? "" : entry).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
				foreach (string paragraph in paragraphs)
				{
					string[] words = PdfFont.Encode(paragraph).Split(' ');
					string line = words[0];
					for (int i = 0; i < words.Length; i++)
					{
						if (i > 0)
						{
							string candidate = line + " " + words[i];
							if (line.Length > 0 && text.Measure(candidate) > width)
							{
								result.Add(line);
								candidate = words[i];
							}
							line = candidate;
						}
						while (line.Length > 1 && text.Measure(line) > width)
						{
							int n = line.Length - 1;
							while (n > 1 && text.Measure(line.Substring(0, n)) > width)
								n--;
							result.Add(line.Substring(0, n));
							line = line.Substring(n);
						}
					}
					result.Add(line);
				}
			}
			return result;
		}

		/// <summary>
		/// Embeds the picture as RGB pixels (transparency on white) and draws it as large as
		/// fits in the bounds, centred, keeping its proportions.
		/// </summary>
		private void DrawImage(Image picture, RectangleF bounds)
		{
			if (picture == null)
				return;
			int w = picture.Width;
			int h = picture.Height;
			byte[] rgb = new byte[w * h * 3];
			using (Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					g.DrawImage(picture, new Rectangle(0, 0, w, h));
				}
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				for (int y = 0; y < h; y++)
				{
					int row = y * w * 3;
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), rgb, row, w * 3);
					for (int x = row; x < row + w * 3; x += 3)
					{
						byte blue = rgb[x];
						rgb[x] = rgb[x + 2];
						rgb[x + 2] = blue;
					}
				}
				bitmap.UnlockBits(data);
			}
			int number = AddStream(" /Type /XObject /Subtype /Image /Width " + w + " /Height " + h
				+ " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /FlateDecode", Deflate(rgb));
			imageResources.Append(" /Im" + number + " " + number + " 0 R");

			float scale = Math.Min(bounds.Width / w, bounds.Height / h);
			float dw = w * scale;
			float dh = h * scale;
			float x0 = bounds.X + (bounds.Width - dw) / 2;
			float bottom = bounds.Y + (bounds.Height + dh) / 2;
			content.Append("q " + Num(dw) + " 0 0 " + Num(dh) + " " + Num(x0) + " " + Num(pageHeight - bottom)
				+ " cm /Im" + number + " Do Q\n");
		}

		/// <summary>
		/// zlib data (as /FlateDecode reads it): header, deflate data, Adler-32.
		/// </summary>
		private static byte[] Deflate(byte[] data)
		{
			MemoryStream stream = new MemoryStream();
			stream.WriteByte(0x78);
			stream.WriteByte(0x9C);
			using (DeflateStream deflate = new DeflateStream(stream, CompressionMode.Compress, true))
				deflate.Write(data, 0, data.Length);
			uint a = 1;
			uint b = 0;
			foreach (byte x in data)
			{
				a = (a + x) % 65521;
				b = (b + a) % 65521;
			}
			uint adler = (b << 16) | a;
			for (int shift = 24; shift >= 0; shift -= 8)
				stream.WriteByte((byte)(adler >> shift));
			return stream.ToArray();
		}

		private int Reserve()
		{
			objects.Add(null);
			return objects.Count;
		}

		private void Set(int number, string body)
		{
			objects[number - 1] = Encoding.ASCII.GetBytes(body);
		}

		private int Add(string body)
		{
			int number = Reserve();
			Set(number, body);
			return number;
		}

		private int AddStream(string entries, byte[] data)
		{
			byte[] head = Encoding.ASCII.GetBytes("<<" + entries + " /Length " + data.Length + " >>\nstream\n");
			byte[] tail = Encoding.ASCII.GetBytes("\nendstream");
			byte[] body = new byte[head.Length + data.Length + tail.Length];
			head.CopyTo(body, 0);
			data.CopyTo(body, head.Length);
			tail.CopyTo(body, head.Length + data.Length);
			int number = Reserve();
			objects[number - 1] = body;
			return number;
		}

		private static void Write(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		private static void AppendInfo(StringBuilder info, string key, string value)
		{
			if (value != null)
				info.Append(" /" + key + " " + PdfString(value));
		}

		/// <summary>
		/// A number as PDF writes it: invariant, at most three decimals.
		/// </summary>
		internal static string Num(float value)
		{
			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A date as a PDF date string, D:YYYYMMDDHHmmSS+HH'mm'.
		/// </summary>
		private static string PdfDate(DateTime date)
		{
			TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
			string sign = offset < TimeSpan.Zero ? "-" : "+";
			offset = offset.Duration();
			return "(D:" + date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + sign
				+ offset.Hours.ToString("00") + "'" + offset.Minutes.ToString("00") + "')";
		}

		/// <summary>
		/// A text string for the document information and bookmarks: a literal string when it
		/// is printable ASCII, otherwise UTF-16BE with a byte order mark, in hex.
		/// </summary>
		private static string PdfString(string text)
		{
			foreach (char c in text)
			{
				if (c < ' ' || c > '~')
				{
					StringBuilder hex = new StringBuilder("<FEFF");
					foreach (char u in text)
						hex.Append(((int)u).ToString("X4"));
					return hex + ">";
				}
			}
			return PdfLiteral(text);
		}

		/// <summary>
		/// A literal string of WinAnsi text with ( ) \ escaped and codes above 126 in octal.
		/// </summary>
		private static string PdfLiteral(string text)
		{
			StringBuilder sb = new StringBuilder("(");
			foreach (char c in text)
			{
				if (c == '(' || c == ')' || c == '\\')
					sb.Append('\\').Append(c);
				else if (c > '~')
					sb.Append('\\').Append(Convert.ToString(c, 8));
				else
					sb.Append(c);
			}
			return sb.Append(')').ToString();
		}
	}
}

using System;
using System.Collections;

namespace BririMex.PDFLIB.Report
{
	/// <summary>
	/// How a destination shows its page.
	/// </summary>
	public enum PdfDestinationType
	{
		/// <summary>
		/// The page at the given Top and Zoom.
		/// </summary>
		XYZ
	}

	/// <summary>
	/// A place in the document: a page, the position on it that comes to the top of the window
	/// (Top, measured down from the page's top edge) and the zoom (0 keeps the viewer's zoom).
	/// Made by SDReport.CreateDestination.
	/// </summary>
	public class SDDestination
	{
		private PdfDestinationType destinationType = PdfDestinationType.XYZ;
		private float zoom;
		private float top;
		private int page;
		private float pageHeight;

		internal SDDestination(int page, float pageHeight)
		{
			this.page = page;
			this.pageHeight = pageHeight;
		}

		public PdfDestinationType DestinationType
		{
			get { return destinationType; }
			set { destinationType = value; }
		}

		public float Zoom
		{
			get { return zoom; }
			set { zoom = value; }
		}

		public float Top
		{
			get { return top; }
			set { top = value; }
		}

		/// <summary>
		/// The destination as a PDF array: [page /XYZ left top zoom].
		/// </summary>
		internal string ToPdf()
		{
			return "[" + page + " 0 R /XYZ null " + SDReport.Num(pageHeight - top) + " "
				+ (zoom == 0 ? "null" : SDReport.Num(zoom)) + "]";
		}
	}

	/// <summary>
	/// A bookmark: its Title, the destination it jumps to and its child bookmarks.
	/// </summary>
	public class SDOutlineEntry
	{
		private string title;
		private SDDestination dest;
		private ArrayList children = new ArrayList();

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public SDDestination Dest
		{
			get { return dest; }
			set { dest = value; }
		}

		/// <summary>
		/// Appends a new bookmark after the existing children of this one.
		/// </summary>
		public SDOutlineEntry AddChild()
		{
			SDOutlineEntry child = new SDOutlineEntry();
			children.Add(child);
			return child;
		}

		internal ArrayList Children
		{
			get { return children; }
		}
	}
}

/*
 * A self-painted item for an Expando. It draws an optional image from an ImageList at the left,
 * centred vertically, then its Text on one line, cut with an ellipsis when it does not fit.
 * Changing the image list, the index or the text repaints it, and the Expando property is only
 * stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BririMex.UI.Controls.XPExplorerBar
{
	/// <summary>
	/// An item of an Expando: an image from ImageList and the item's Text.
	/// </summary>
	public class TaskItem : Control
	{
		private ImageList imageList;
		private int imageIndex = -1;
		private Expando expando;

		public TaskItem()
		{
			// With UserPaint and AllPaintingInWmPaint, OnPaint does all the drawing, and
			// ResizeRedraw repaints on every size change so the vertical centring stays right.
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			ForeColor = SystemColors.HotTrack;
		}

		protected override Size DefaultSize
		{
			get { return new Size(160, 20); }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				imageList = value;
				Invalidate();
			}
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				imageIndex = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The Expando this item belongs to.
		/// </summary>
		public Expando Expando
		{
			get { return expando; }
			set { expando = value; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = 0;
			// The image is drawn only for an index inside the list, so with the default -1 the
			// text starts at x = 0. For example, a 16-pixel image in a 20-pixel-high item is drawn
			// at y = (20 - 16) / 2 = 2, and the text then starts at x = 16 + 4 = 20.
			if(imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
			{
				Size size = imageList.ImageSize;
				imageList.Draw(e.Graphics, 0, (Height - size.Height) / 2, imageIndex);
				x = size.Width + 4;
			}
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.NoWrap;
			Brush brush = new SolidBrush(ForeColor);
			e.Graphics.DrawString(Text, Font, brush, new RectangleF(x, 0, Width - x, Height), format);
			brush.Dispose();
			format.Dispose();
		}
	}
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BririMex.UI.Controls.XPExplorerBar
{
	/// <summary>
	/// A titled panel: its Text is painted as a header bar and its TaskItems are listed below.
	/// </summary>
	public class Expando : Panel, ISupportInitialize
	{
		/// <summary>
		/// Height of the header; Items.Add places items this far below their given Location.
		/// </summary>
		internal const int HEADERHEIGHT = 25;

		private int expandedHeight;
		private Control taskPane;
		private TaskItemCollection items;

		public Expando()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
			BackColor = SystemColors.Window;
			AutoScroll = true;
			items = new TaskItemCollection(this);
		}

		/// <summary>
		/// The TaskItems that are child controls of this Expando now.
		/// </summary>
		public TaskItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The height when expanded, which is the height it has.
		/// </summary>
		public int ExpandedHeight
		{
			get { return expandedHeight; }
			set
			{
				expandedHeight = value;
				Height = value;
			}
		}

		/// <summary>
		/// The pane holding this Expando, if any.
		/// </summary>
		public Control TaskPane
		{
			get { return taskPane; }
			set { taskPane = value; }
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout(true);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			// The header scrolls with the items, so they never cover it.
			int top = AutoScrollPosition.Y;
			Rectangle header = new Rectangle(0, top, ClientSize.Width, HEADERHEIGHT);
			LinearGradientBrush brush = new LinearGradientBrush(header, SystemColors.ActiveCaption, SystemColors.InactiveCaption, LinearGradientMode.Horizontal);
			g.FillRectangle(brush, header);
			brush.Dispose();

			Font font = new Font(Font, FontStyle.Bold);
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.FormatFlags = StringFormatFlags.NoWrap;
			Brush textBrush = new SolidBrush(SystemColors.ActiveCaptionText);
			g.DrawString(Text, font, textBrush, new RectangleF(8, top, ClientSize.Width - 16, HEADERHEIGHT), format);
			textBrush.Dispose();
			format.Dispose();
			font.Dispose();

			g.DrawRectangle(SystemPens.ActiveCaption, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
		}
	}

	/// <summary>
	/// The TaskItems among an Expando's child controls. Moving an item into another control
	/// takes it out; Add puts it back.
	/// </summary>
	public class TaskItemCollection : IEnumerable
	{
		private Expando owner;

		internal TaskItemCollection(Expando owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Makes the item a child of the Expando, its Location counted from below the header.
		/// </summary>
		public void Add(TaskItem item)
		{
			item.Top += Expando.HEADERHEIGHT;
			owner.Controls.Add(item);
		}

		/// <summary>
		/// Enumerates a snapshot, so items may move while it is walked.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach(Control control in owner.Controls)
			{
				if(control is TaskItem)
				{
					list.Add(control);
				}
			}
			return list.GetEnumerator();
		}
	}
}

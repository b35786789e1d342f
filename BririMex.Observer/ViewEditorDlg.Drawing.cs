using System;
using System.Drawing;
using System.Windows.Forms;
using BririMex.UI.Controls;

namespace BririMex.Observer
{
	public partial class ViewEditorDlg
	{
		/// <summary>
		/// Draws the three axes from CenterPt: X to the right, the measures axis up and the Y
		/// (depth) axis up to the right, then the items placed on each. The measures ticks start
		/// above the Y axis' reach, where GetArray gives them to the measures axis.
		/// </summary>
		private void panelDawing_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Size size = this.panelDawing.ClientSize;
			CenterPt = new Point((int)(size.Width * SMALLMARGIN), (int)(size.Height * BIGMARGIN));
			XDimPt = new Point((int)(size.Width * BIGMARGIN), CenterPt.Y);
			YDimPt = new Point(CenterPt.X, (int)(size.Height * SMALLMARGIN));
			ZDimPt = new Point((int)(size.Width * MEDIUMMARGIN), (int)(size.Height * MEDIUMMARGIN));

			Graphics g = e.Graphics;
			Pen pen = new Pen(ColorManager.ForegroundColor, WIDTH);
			Font font = new Font(FontName, FontSize);
			Brush brush = new SolidBrush(ColorManager.ForegroundColor);
			g.DrawLine(pen, CenterPt, XDimPt);
			g.DrawLine(pen, CenterPt, YDimPt);
			g.DrawLine(pen, CenterPt, ZDimPt);
			g.DrawString("X", font, brush, XDimPt.X + TICKSIZE, XDimPt.Y - font.Height / 2);
			g.DrawString("Measures", font, brush, YDimPt.X + TICKSIZE, YDimPt.Y - font.Height);
			g.DrawString("Y", font, brush, ZDimPt.X + TICKSIZE, ZDimPt.Y - font.Height);

			// The X axis' names are written across too: Mono draws no vertical text.
			int count = this.XDims.Count + COUNTADD;
			DrawTicks(CenterPt, (XDimPt.X - CenterPt.X) / count, 0, false, this.XDims, font, brush, g);
			count = this.YDims.Count + COUNTADD;
			DrawTicks(CenterPt, (ZDimPt.X - CenterPt.X) / count, (ZDimPt.Y - CenterPt.Y) / count, false, this.YDims, font, brush, g);
			count = this.Measuers.Count + COUNTADD;
			DrawTicks(new Point(CenterPt.X, ZDimPt.Y), 0, (YDimPt.Y - ZDimPt.Y) / count, false, this.Measuers, font, brush, g);
			pen.Dispose();
			font.Dispose();
			brush.Dispose();
		}
	}
}

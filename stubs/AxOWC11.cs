// Stands in for AxOWC11, the Windows Forms wrappers of the Office Web Components 11 pivot table and
// chart controls: plain controls that paint the layout instead of hosting the components.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using OWC11;

namespace AxOWC11
{
	public class IChartEvents_BeforeContextMenuEvent
	{
		public ByRef cancel = new ByRef();
	}

	public class IPivotControlEvents_BeforeContextMenuEvent
	{
		public ByRef cancel = new ByRef();
	}

	/// <summary>
	/// What the pivot table and the chart share: the designer's properties, painting and
	/// ExportPicture.
	/// </summary>
	public abstract class AxOwcControl : Stubs.AxControl
	{
		protected AxOwcControl()
		{
			BackColor = Color.White;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>
		/// Saves the drawing at the given size as an image file; "gif" is the only filter.
		/// </summary>
		public void ExportPicture(string file, string filterName, int width, int height)
		{
			if (string.Compare(filterName, "gif", true) != 0)
			{
				throw new ArgumentException("Pictures are exported as gif only, not " + filterName + ".");
			}
			using (Bitmap bitmap = new Bitmap(width, height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					Draw(graphics, new Size(width, height));
				}
				bitmap.Save(file, ImageFormat.Gif);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics, ClientSize);
		}

		protected abstract void Draw(Graphics graphics, Size size);
	}

	/// <summary>
	/// The pivot table: ConnectionString and DataMember name the cube (setting either starts an
	/// empty layout), ActiveView holds the layout, and it paints the layout as a grid of member
	/// names with no values (the server file holds no data).
	/// </summary>
	public class AxPivotTable : AxOwcControl, msdatasrc.DataSource
	{
		private string connectionString = string.Empty;
		private string dataMember = string.Empty;
		private bool displayOfficeLogo;
		private bool displayToolbar;
		private bool allowPropertyToolbox;
		private bool autoFit;
		private msdatasrc.DataSource dataSource;
		private PivotView activeView;

		public event IPivotControlEvents_BeforeContextMenuEventHandler BeforeContextMenu;

		public AxPivotTable()
		{
			activeView = new PivotView(this, connectionString, dataMember);
		}

		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				connectionString = value;
				activeView = new PivotView(this, connectionString, dataMember);
				Invalidate();
			}
		}

		/// <summary>
		/// The cube's name.
		/// </summary>
		public string DataMember
		{
			get
			{
				return dataMember;
			}
			set
			{
				dataMember = value;
				activeView = new PivotView(this, connectionString, dataMember);
				Invalidate();
			}
		}

		public bool DisplayOfficeLogo
		{
			get
			{
				return displayOfficeLogo;
			}
			set
			{
				displayOfficeLogo = value;
			}
		}

		public bool DisplayToolbar
		{
			get
			{
				return displayToolbar;
			}
			set
			{
				displayToolbar = value;
			}
		}

		public bool AllowPropertyToolbox
		{
			get
			{
				return allowPropertyToolbox;
			}
			set
			{
				allowPropertyToolbox = value;
			}
		}

		public bool AutoFit
		{
			get
			{
				return autoFit;
			}
			set
			{
				autoFit = value;
			}
		}

		public msdatasrc.DataSource DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		public PivotView ActiveView
		{
			get
			{
				return activeView;
			}
		}

		/// <summary>
		/// The table itself, as the data source a chart is bound to.
		/// </summary>
		public object GetOcx()
		{
			return this;
		}

		/// <summary>
		/// The layout as XML: connection, cube, title bar, the field sets on each axis and the
		/// totals. Setting it restores that layout.
		/// </summary>
		public string XMLData
		{
			get
			{
				XmlDocument document = new XmlDocument();
				XmlElement root = document.CreateElement("PivotTable");
				document.AppendChild(root);
				root.SetAttribute("ConnectionString", connectionString);
				root.SetAttribute("DataMember", dataMember);
				root.SetAttribute("TitleBar", activeView.TitleBar.Visible.ToString());
				AddNames(root, "ColumnAxis", "FieldSet", activeView.ColumnAxis.Sets);
				AddNames(root, "RowAxis", "FieldSet", activeView.RowAxis.Sets);
				AddNames(root, "FilterAxis", "FieldSet", activeView.FilterAxis.Sets);
				AddNames(root, "DataAxis", "Total", activeView.DataAxis.Totals);
				return document.OuterXml;
			}
			set
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml(value);
				XmlElement root = document.DocumentElement;
				string connection = root.GetAttribute("ConnectionString");
				string cube = root.GetAttribute("DataMember");
				PivotView view = new PivotView(this, connection, cube);
				view.TitleBar.Visible = bool.Parse(root.GetAttribute("TitleBar"));
				RestoreAxis(root, "ColumnAxis", view, view.ColumnAxis);
				RestoreAxis(root, "RowAxis", view, view.RowAxis);
				RestoreAxis(root, "FilterAxis", view, view.FilterAxis);
				foreach (XmlElement element in root.SelectNodes("DataAxis/Total"))
				{
					view.DataAxis.InsertTotal(view.Totals[element.GetAttribute("Name")], null);
				}
				connectionString = connection;
				dataMember = cube;
				activeView = view;
				Invalidate();
			}
		}

		/// <summary>
		/// The filter field sets and the grid as HTML.
		/// </summary>
		public string HTMLData
		{
			get
			{
				StringBuilder html = new StringBuilder();
				if (activeView.FilterAxis.Sets.Count > 0)
				{
					html.Append("<p>" + WebUtility.HtmlEncode(FilterText()) + "</p>\n");
				}
				html.Append("<table border=\"1\">\n");
				int headerRows;
				List<string[]> rows = Grid(out headerRows);
				for (int row = 0; row < rows.Count; row++)
				{
					string tag = row < headerRows ? "th" : "td";
					html.Append("<tr>");
					foreach (string cell in rows[row])
					{
						html.Append("<" + tag + ">" + WebUtility.HtmlEncode(cell) + "</" + tag + ">");
					}
					html.Append("</tr>\n");
				}
				html.Append("</table>\n");
				return html.ToString();
			}
		}

		/// <summary>
		/// The names a bound chart plots: the column members, or the totals when no field set is
		/// on the column axis.
		/// </summary>
		internal List<string> Series()
		{
			if (activeView.ColumnAxis.Sets.Count > 0)
			{
				return Labels(activeView.ColumnAxis.Sets);
			}
			List<string> names = new List<string>();
			foreach (PivotTotal total in activeView.DataAxis.Totals)
			{
				names.Add(total.Name);
			}
			return names;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right && BeforeContextMenu != null)
			{
				BeforeContextMenu(this, new IPivotControlEvents_BeforeContextMenuEvent());
			}
		}

		protected override void Draw(Graphics graphics, Size size)
		{
			graphics.Clear(Color.White);
			int lineHeight = Font.Height + 6;
			int y = 4;
			if (activeView.TitleBar.Visible)
			{
				graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, size.Width, lineHeight);
				graphics.DrawString(dataMember, Font, SystemBrushes.ActiveCaptionText, 4, 3);
				y += lineHeight;
			}
			if (activeView.FilterAxis.Sets.Count > 0)
			{
				graphics.DrawString(FilterText(), Font, Brushes.Black, 4, y);
				y += lineHeight;
			}
			int headerRows;
			List<string[]> rows = Grid(out headerRows);
			int[] widths = new int[rows[0].Length];
			foreach (string[] row in rows)
			{
				for (int column = 0; column < row.Length; column++)
				{
					widths[column] = Math.Max(widths[column], (int)graphics.MeasureString(row[column], Font).Width + 8);
				}
			}
			for (int row = 0; row < rows.Count && y < size.Height; row++)
			{
				int x = 4;
				for (int column = 0; column < widths.Length; column++)
				{
					Rectangle cell = new Rectangle(x, y, widths[column], lineHeight);
					if (row < headerRows || column == 0)
					{
						graphics.FillRectangle(Brushes.Gainsboro, cell);
					}
					graphics.DrawRectangle(Pens.Gray, cell);
					graphics.DrawString(rows[row][column], Font, Brushes.Black, x + 4, y + 3);
					x += widths[column];
				}
				y += lineHeight;
			}
		}

		private string FilterText()
		{
			return "Filter: " + Names(activeView.FilterAxis.Sets);
		}

		/// <summary>
		/// The grid's rows, all of one length: header rows first (column members, then totals,
		/// each with the axis' field set names in the corner), then one row per row member.
		/// </summary>
		private List<string[]> Grid(out int headerRows)
		{
			List<string> rowLabels = Labels(activeView.RowAxis.Sets);
			List<string> columnLabels = Labels(activeView.ColumnAxis.Sets);
			List<string> columnTop = new List<string>();
			List<string> columnBottom = new List<string>();
			columnTop.Add(Names(activeView.ColumnAxis.Sets));
			columnBottom.Add(Names(activeView.RowAxis.Sets));
			bool hasColumns = columnLabels.Count > 0;
			bool hasTotals = activeView.DataAxis.Totals.Count > 0;
			if (!hasColumns)
			{
				columnLabels.Add(string.Empty);
			}
			foreach (string label in columnLabels)
			{
				if (!hasTotals)
				{
					columnTop.Add(label);
					columnBottom.Add(label);
				}
				foreach (PivotTotal total in activeView.DataAxis.Totals)
				{
					columnTop.Add(label);
					columnBottom.Add(total.Name);
				}
			}
			List<string[]> rows = new List<string[]>();
			if (hasColumns && hasTotals)
			{
				rows.Add(columnTop.ToArray());
			}
			rows.Add(columnBottom.ToArray());
			headerRows = rows.Count;
			foreach (string label in rowLabels)
			{
				string[] row = new string[columnBottom.Count];
				row[0] = label;
				for (int column = 1; column < row.Length; column++)
				{
					row[column] = string.Empty;
				}
				rows.Add(row);
			}
			return rows;
		}

		/// <summary>
		/// The members along an axis: every combination of its field sets' members, as "A / B".
		/// </summary>
		private static List<string> Labels(List<PivotFieldSet> sets)
		{
			List<string> labels = new List<string>();
			if (sets.Count == 0)
			{
				return labels;
			}
			labels.Add(string.Empty);
			foreach (PivotFieldSet set in sets)
			{
				List<string> next = new List<string>();
				foreach (string label in labels)
				{
					foreach (string member in set.Members)
					{
						next.Add(label.Length == 0 ? member : label + " / " + member);
					}
				}
				labels = next;
			}
			return labels;
		}

		private static string Names(List<PivotFieldSet> sets)
		{
			List<string> names = new List<string>();
			foreach (PivotFieldSet set in sets)
			{
				names.Add(set.Name);
			}
			return string.Join(", ", names.ToArray());
		}

		private static void AddNames<T>(XmlElement root, string axisName, string itemName, List<T> items) where T : PivotItem
		{
			XmlElement axis = root.OwnerDocument.CreateElement(axisName);
			root.AppendChild(axis);
			foreach (T item in items)
			{
				XmlElement element = root.OwnerDocument.CreateElement(itemName);
				element.SetAttribute("Name", item.Name);
				axis.AppendChild(element);
			}
		}

		private static void RestoreAxis(XmlElement root, string axisName, PivotView view, PivotAxis axis)
		{
			foreach (XmlElement element in root.SelectNodes(axisName + "/FieldSet"))
			{
				axis.InsertFieldSet(view.FieldSets[element.GetAttribute("Name")], null, true);
			}
		}
	}

	/// <summary>
	/// The chart: it paints the chart type's name and one bar per series of the bound pivot
	/// table, all of one height (the server file holds no values), with a legend.
	/// </summary>
	public class AxChartSpace : AxOwcControl
	{
		private static readonly Color[] Colors = new Color[] { Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.Goldenrod, Color.MediumPurple, Color.Teal, Color.Chocolate, Color.SlateGray };
		private msdatasrc.DataSource dataSource;
		private ChartPlotAggregatesEnum plotAllAggregates;
		private bool allowLayoutEvents;
		private bool hasChartSpaceLegend;
		private bool hasMultipleCharts;
		private ChChart[] charts;

		public event IChartEvents_BeforeContextMenuEventHandler BeforeContextMenu;

		public AxChartSpace()
		{
			Clear();
		}

		/// <summary>
		/// Unbinds the chart and starts a new one with default settings.
		/// </summary>
		public void Clear()
		{
			dataSource = null;
			charts = new ChChart[] { new ChChart() };
			Invalidate();
		}

		/// <summary>
		/// The pivot table (its GetOcx()) whose series are plotted.
		/// </summary>
		public msdatasrc.DataSource DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
				Invalidate();
			}
		}

		public ChartPlotAggregatesEnum PlotAllAggregates
		{
			get
			{
				return plotAllAggregates;
			}
			set
			{
				plotAllAggregates = value;
			}
		}

		public bool AllowLayoutEvents
		{
			get
			{
				return allowLayoutEvents;
			}
			set
			{
				allowLayoutEvents = value;
			}
		}

		public bool HasChartSpaceLegend
		{
			get
			{
				return hasChartSpaceLegend;
			}
			set
			{
				hasChartSpaceLegend = value;
			}
		}

		public bool HasMultipleCharts
		{
			get
			{
				return hasMultipleCharts;
			}
			set
			{
				hasMultipleCharts = value;
			}
		}

		public ChChart[] Charts
		{
			get
			{
				return charts;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right && BeforeContextMenu != null)
			{
				BeforeContextMenu(this, new IChartEvents_BeforeContextMenuEvent());
			}
		}

		protected override void Draw(Graphics graphics, Size size)
		{
			graphics.Clear(Color.White);
			graphics.DrawString(charts[0].Type.ToString(), Font, Brushes.Black, 4, 4);
			AxPivotTable pivot = dataSource as AxPivotTable;
			if (pivot == null)
			{
				return;
			}
			List<string> series = pivot.Series();
			int legendWidth = 0;
			if (hasChartSpaceLegend || charts[0].HasLegend)
			{
				foreach (string name in series)
				{
					legendWidth = Math.Max(legendWidth, (int)graphics.MeasureString(name, Font).Width + 28);
				}
			}
			Rectangle plot = new Rectangle(30, Font.Height + 16, size.Width - legendWidth - 50, size.Height - Font.Height - 30);
			if (plot.Width <= 0 || plot.Height <= 0)
			{
				return;
			}
			graphics.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
			graphics.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
			for (int index = 0; index < series.Count; index++)
			{
				Brush brush = new SolidBrush(Colors[index % Colors.Length]);
				int slot = plot.Width / series.Count;
				graphics.FillRectangle(brush, plot.Left + index * slot + slot / 5, plot.Top + plot.Height / 5, Math.Max(1, slot * 3 / 5), plot.Height * 4 / 5);
				if (legendWidth > 0)
				{
					int y = plot.Top + index * (Font.Height + 4);
					graphics.FillRectangle(brush, plot.Right + 20, y + 2, 10, Font.Height - 4);
					graphics.DrawString(series[index], Font, Brushes.Black, plot.Right + 34, y);
				}
				brush.Dispose();
			}
		}
	}
}

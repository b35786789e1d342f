/*
 * Tests that drive ViewEditorDlg and the main window's PDF export against the document from
 * LogicLayerTests.SampleDocument. The view editor tests paint the editor once, then drop side-list
 * items at points between CenterPt and an axis end point, save, and check the LogicalView that
 * results. The export tests write PDF files to the temp folder and read them back with the
 * external pdfinfo, pdftotext and pdftohtml tools, which must be on the path.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BririMex.Observer;
using BririMex.Observer.LogicLayer;
using BririMex.UI.Controls.XPExplorerBar;
using Xunit;

namespace BririMex.Tests
{
	/// <summary>
	/// The view editor and the PDF export, run through the dialogs' own code.
	/// </summary>
	public class DialogTests
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so each test gets a fresh sample
		/// document.
		/// </summary>
		private Document document = LogicLayerTests.SampleDocument();

		private Cube Sales
		{
			get { return (Cube)((OlapConnection)document.Connections["FoodMart"]).Cubes["Sales"]; }
		}

		private static ViewEditorDlg OpenEditor(Cube cube, LogicalView view)
		{
			ViewEditorDlg editor = new ViewEditorDlg();
			Ui.Set(editor, "Cube", cube);
			Ui.Set(editor, "logicView", view);
			editor.Show();
			Panel panel = (Panel)Ui.Get(editor, "panelDawing");
			Bitmap canvas = new Bitmap(panel.Width, panel.Height);
			// The drawing goes into an off-screen bitmap of the panel's size, and it happens
			// before Drop and Between read the editor's axis points.
			Ui.Call(editor, "panelDawing_Paint", panel, new PaintEventArgs(Graphics.FromImage(canvas), panel.ClientRectangle));
			return editor;
		}

		/// <summary>Drops the named item of the side lists where the user lets it go on the drawing.</summary>
		private static void Drop(ViewEditorDlg editor, string expando, string item, Point at)
		{
			// When several items share the text, the last one found wins, and dragged stays null
			// if none matches.
			TaskItem dragged = null;
			foreach (TaskItem ti in ((Expando)Ui.Get(editor, expando)).Items)
			{
				if (ti.Text == item)
				{
					dragged = ti;
				}
			}
			Panel panel = (Panel)Ui.Get(editor, "panelDawing");
			// DragEventArgs carries screen coordinates, so the panel point is converted before the
			// drop.
			Point screen = panel.PointToScreen(at);
			Ui.Call(editor, "panelDawing_DragDrop", panel,
				new DragEventArgs(new DataObject(dragged), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
		}

		/// <summary>The point a part of the way from one of the editor's axis points to another.</summary>
		private static Point Between(ViewEditorDlg editor, string from, string to, float part)
		{
			Point a = (Point)Ui.Get(editor, from);
			Point b = (Point)Ui.Get(editor, to);
			// The products are truncated toward zero. For example, from (100, 100) to (200, 40)
			// with part 0.5 gives (150, 70).
			return new Point(a.X + (int)((b.X - a.X) * part), a.Y + (int)((b.Y - a.Y) * part));
		}

		[Fact]
		public void ViewEditorTakesItemsDroppedOnTheAxesAndSavesTheView()
		{
			LogicalView view = new LogicalView();
			view.XmlData = "<PivotTable />";
			ViewEditorDlg editor = OpenEditor(Sales, view);
			// Time goes halfway toward XDimPt and Store halfway toward ZDimPt. The asserts below
			// expect them as the X and Y dimensions, and expect the dimensions that were not
			// dropped as page dimensions.
			Drop(editor, "expdoDimensions", "Time", Between(editor, "CenterPt", "XDimPt", 0.5f));
			Drop(editor, "expdoDimensions", "Store", Between(editor, "CenterPt", "ZDimPt", 0.5f));
			Drop(editor, "expdoMeasuers", "Unit Sales", Between(editor, "CenterPt", "YDimPt", 0.8f));
			Drop(editor, "expdoMeasuers", "Store Cost", Between(editor, "CenterPt", "XDimPt", 0.7f));
			((TextBox)Ui.Get(editor, "tbxViewName")).Text = "Sales by month";

			Ui.Call(editor, "OnSave");

			Assert.Equal(DialogResult.OK, editor.DialogResult);
			Assert.Equal("Sales by month", view.Name);
			// Saving leaves the view with no layout XML, although it started with some.
			Assert.Null(view.XmlData);
			Assert.Equal(new object[] { "Time" }, view.XDims.ToArray());
			Assert.Equal(new object[] { "Store" }, view.YDims.ToArray());
			Assert.Equal(new object[] { "Unit Sales" }, view.Measuers.ToArray());
			// The test does not fix the order of PageDims, so the list is sorted before it is
			// compared.
			view.PageDims.Sort();
			Assert.Equal(new object[] { "Customers", "Product" }, view.PageDims.ToArray());

			// The view now has two X dimensions, yet the editor opened on it shows one in its
			// XDims list.
			view.XDims.Add("Promotion");
			ViewEditorDlg edit = OpenEditor(Sales, view);
			Assert.Equal(1, ((ArrayList)Ui.Get(edit, "XDims")).Count);
			Assert.Equal(1, ((ArrayList)Ui.Get(edit, "YDims")).Count);
			Assert.Equal(1, ((ArrayList)Ui.Get(edit, "Measuers")).Count);
			edit.Dispose();
		}

		[Fact]
		public void ViewEditorKeepsAViewWithoutMeasureOpen()
		{
			LogicalView view = new LogicalView();
			ViewEditorDlg editor = OpenEditor(Sales, view);
			Drop(editor, "expdoDimensions", "Time", Between(editor, "CenterPt", "XDimPt", 0.5f));
			Drop(editor, "expdoDimensions", "Store", Between(editor, "CenterPt", "ZDimPt", 0.5f));
			((TextBox)Ui.Get(editor, "tbxViewName")).Text = "No measure";

			// With no measure, saving is expected to show a message containing this text, leave
			// the dialog open and leave the view without a name.
			Ui.Answering(delegate { Ui.Call(editor, "OnSave"); }, Ui.Message("can not be saved in its current state", DialogResult.OK));

			Assert.NotEqual(DialogResult.OK, editor.DialogResult);
			Assert.True(editor.Visible);
			Assert.Null(view.Name);
			editor.Dispose();
		}

		private static string Poppler(string tool, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo(tool, arguments);
			start.RedirectStandardOutput = true;
			start.UseShellExecute = false;
			Process process = Process.Start(start);
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}

		private static string Page(string pdf, int page)
		{
			return Poppler("pdftotext", "-f " + page + " -l " + page + " \"" + pdf + "\" -");
		}

		/// <summary>Exports the sample view from the main window, with the notes checked or not.</summary>
		private string Export(bool withNotes)
		{
			// A GUID file name in the temp folder keeps the two exports of one test apart.
			string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
			MainWindow window = Ui.Open(document);
			Ui.Select(window, "FoodMart", "Sales", "Views", "Sales by store");
			Ui.Answering(delegate { Ui.Call(window, "miItem_PDF_Click", null, EventArgs.Empty); }, delegate(Form dialog)
			{
				((TextBox)Ui.Get(dialog, "tbFileName")).Text = pdf;
				((TextBox)Ui.Get(dialog, "tbReportTitle")).Text = "Store report";
				CheckedListBox items = (CheckedListBox)Ui.Get(dialog, "clbNotes");
				// Only the entries between the first and the last are set. With the sample's two
				// notes this switches the note pages, and the first and last entries keep the
				// state the dialog gave them.
				for (int i = 1; i < items.Items.Count - 1; i++)
				{
					items.SetItemChecked(i, withNotes);
				}
				Ui.Call(dialog, "OnSave");
			});
			window.Dispose();
			return pdf;
		}

		[Fact]
		public void PdfExportWritesAPagePerCheckedItemWithBookmarks()
		{
			string pdf = Export(true);

			// With notes the file has four pages: the title and chart on page 1, the two notes on
			// pages 2 and 3, and the table on page 4.
			Assert.Contains("Pages:           4", Poppler("pdfinfo", "\"" + pdf + "\""));
			Assert.Contains("Store report", Page(pdf, 1));
			string notes = Page(pdf, 2) + Page(pdf, 3);
			Assert.Contains("Remark", notes);
			Assert.Contains("Sales rose.", notes);
			Assert.Contains("Outlook", notes);
			Assert.Contains("Sales will rise again next year.", notes);
			Assert.Contains("Table", Page(pdf, 4));
			string outline = Poppler("pdftohtml", "-xml -i -stdout \"" + pdf + "\"");
			string bookmarks = "<item page=\"1\">Chart</item>\n";
			int page = 2;
			foreach (DictionaryEntry note in ((LogicalView)Sales.Views["Sales by store"]).Notes)
			{
				// Bookmarks follow the order in which the Notes collection enumerates, so the
				// expected outline is built from that order, starting at page 2.
				bookmarks += "<item page=\"" + page++ + "\">" + note.Key + "</item>\n";
			}
			Assert.Contains(bookmarks + "<item page=\"4\">Data Table</item>", outline);

			string brief = Export(false);
			// Without notes, only the chart page and the table page remain.
			Assert.Contains("Pages:           2", Poppler("pdfinfo", "\"" + brief + "\""));
			File.Delete(pdf);
			File.Delete(brief);
		}
	}
}

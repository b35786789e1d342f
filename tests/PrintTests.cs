/*
 * Printing tests on the main window built from the sample document. Preview hooks one of the
 * window's private page handlers, plus a per-page observer, onto the window's PrintDocument. It
 * prints to a PreviewPrintController so no printer is used, and unhooks both in finally so later
 * prints do not run them again. Printed goes through the Print menu and waits for a new PDF in
 * ~/PDF, so it needs a PDF printer writing there and pdftotext on the path.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BririMex.Observer;
using BririMex.UI.Controls;
using Xunit;

namespace BririMex.Tests
{
	/// <summary>
	/// Printing: the main window's page handlers, driven by a preview, and a print to the PDF
	/// printer.
	/// </summary>
	public class PrintTests : IDisposable
	{
		private MainWindow window = Ui.Open(LogicLayerTests.SampleDocument());
		private PrintDocument printDocument;
		private RichTextBoxPrintCtrl pane;

		public PrintTests()
		{
			printDocument = (PrintDocument)Ui.Get(window, "printDocument");
			pane = (RichTextBoxPrintCtrl)Ui.Get(window, "rtbData");
		}

		public void Dispose()
		{
			window.Dispose();
		}

		/// <summary>
		/// Prints to a preview through the named page handler of the window; after each page,
		/// reports what the window has printed so far.
		/// </summary>
		private void Preview(string handler, PrintPageEventHandler afterEachPage)
		{
			// The handler is looked up among the non-public instance methods and bound to the
			// window, so it runs as the print event would call it.
			PrintPageEventHandler print = (PrintPageEventHandler)Delegate.CreateDelegate(typeof(PrintPageEventHandler), window,
				window.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic));
			printDocument.PrintController = new PreviewPrintController();
			printDocument.PrintPage += print;
			// The observer is added after the handler, so it sees the state the handler left for
			// each page.
			printDocument.PrintPage += afterEachPage;
			try
			{
				printDocument.Print();
			}
			finally
			{
				printDocument.PrintPage -= print;
				printDocument.PrintPage -= afterEachPage;
			}
		}

		[Fact]
		public void LongTextIsPrintedOnceOverSeveralPages()
		{
			StringBuilder text = new StringBuilder();
			// The 200 wrapped lines are expected to need more than one page.
			for (int line = 1; line <= 200; line++)
			{
				text.Append("Line " + line + " of the pane, long enough to be wrapped inside the margins of the printed page.\n");
			}
			pane.Text = text.ToString();
			ArrayList printedUpTo = new ArrayList();

			Preview("printDocument_PrintPage", delegate(object sender, PrintPageEventArgs e)
			{
				// checkPrint is recorded after each page. The asserts need it to rise strictly on
				// every page and end at the pane's TextLength, so no text is skipped and none is
				// printed twice.
				printedUpTo.Add(Ui.Get(window, "checkPrint"));
			});

			Assert.True(printedUpTo.Count > 1);
			int from = 0;
			foreach (int to in printedUpTo)
			{
				Assert.True(to > from);
				from = to;
			}
			Assert.Equal(pane.TextLength, from);
		}

		[Fact]
		public void ViewPrintsItsChartNotesAndTable()
		{
			Ui.Select(window, "FoodMart", "Sales", "Views", "Sales by store");
			Ui.Call(window, "ViewPrintPrep");
			Assert.Contains("Sales rose.", pane.Text);
			Assert.Contains("Sales will rise again next year.", pane.Text);
			int pages = 0;

			Preview("printDocument_ViewPrintPage", delegate(object sender, PrintPageEventArgs e)
			{
				pages++;
			});

			Assert.Equal(3, pages);
		}

		/// <summary>Runs Print Preview from the menu and counts the pages it shows.</summary>
		private int PreviewPages()
		{
			int pages = -1;
			Ui.Answering(delegate { Ui.Call(window, "miFile_PrintPreview_Click", null, EventArgs.Empty); }, delegate(Form dialog)
			{
				PrintPreviewControl preview = ((PrintPreviewDialog)dialog).PrintPreviewControl;
				preview.Refresh();
				// The length of the control's page_infos array is taken as the page count, and
				// pages stays -1 if the delegate never runs.
				pages = ((Array)Ui.Get(preview, "page_infos")).Length;
				dialog.DialogResult = DialogResult.Cancel;
			});
			return pages;
		}

		/// <summary>Runs Print from the menu, presses OK, and gives the text of the PDF file the printer writes.</summary>
		private static string Printed(MainWindow window)
		{
			string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			Directory.CreateDirectory(folder);
			// The files present before printing are listed so that the new file can be told apart
			// from them.
			ArrayList before = new ArrayList(Directory.GetFiles(folder));

			Ui.Answering(delegate { Ui.Call(window, "miFile_Print_Click", null, EventArgs.Empty); }, delegate(Form dialog)
			{
				dialog.AcceptButton.PerformClick();
			});

			string printed = null;
			// Polls every 100 ms for up to 30 s for a new file. A further second passes before
			// pdftotext reads it, giving the writer time to finish.
			for (int i = 0; i < 300 && printed == null; i++)
			{
				Thread.Sleep(100);
				foreach (string file in Directory.GetFiles(folder))
				{
					if (!before.Contains(file))
					{
						printed = file;
					}
				}
			}
			Assert.NotNull(printed);
			Thread.Sleep(1000);
			System.Diagnostics.Process text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + printed + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
			return text.StandardOutput.ReadToEnd();
		}

		[Fact]
		public void PrintWritesThePaneToThePdfPrinterAlsoAfterAPreview()
		{
			Assert.Contains("Connections:", Printed(window));
			// A print does not change the later preview, which shows the pane as one page, and a
			// second print still writes the pane.
			Assert.Equal(1, PreviewPages());

			string output = Printed(window);
			Assert.Contains("Connections:", output);
			Assert.Contains("FoodMart", output);
		}
	}
}

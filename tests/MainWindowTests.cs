/*
 * Tests that drive MainWindow through its menu handlers and its tree, on a fresh copy of the
 * sample document. The constructor opens the window and Dispose closes it, so every test starts
 * from the same tree. Connection, Sales and View read the live objects in that document, and Shown
 * gives the text of the rtbData pane, where most results are checked. A test that replaces the
 * document or the window must assign both fields, so that Dispose closes the window actually in
 * use.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BririMex.Observer;
using BririMex.Observer.LogicLayer;
using BririMex.UI.Controls;
using Xunit;

namespace BririMex.Tests
{
	/// <summary>
	/// The main window's jobs, run through its own methods on the sample document.
	/// </summary>
	public class MainWindowTests : IDisposable
	{
		private MainWindow window;
		private Document document = LogicLayerTests.SampleDocument();

		public MainWindowTests()
		{
			window = Ui.Open(document);
		}

		public void Dispose()
		{
			window.Dispose();
		}

		private OlapConnection Connection
		{
			get { return (OlapConnection)document.Connections["FoodMart"]; }
		}

		private Cube Sales
		{
			get { return (Cube)Connection.Cubes["Sales"]; }
		}

		private LogicalView View
		{
			get { return (LogicalView)Sales.Views["Sales by store"]; }
		}

		private string Shown
		{
			get { return ((RichTextBox)Ui.Get(window, "rtbData")).Text; }
		}

		private TreeNode Node(params string[] path)
		{
			return Ui.Node(window, path);
		}

		private void Select(params string[] path)
		{
			Ui.Select(window, path);
		}

		private static void Run(object target, string handler)
		{
			Ui.Call(target, handler, null, EventArgs.Empty);
		}

		[Fact]
		public void TreeHoldsTheDocumentAndFindsItsItems()
		{
			Select("FoodMart");
			// Selecting the connection node lists its cubes in the pane, Warehouse among them.
			Assert.Contains("Warehouse", Shown);

			Select("FoodMart", "Sales", "Views", "Sales by store", "Notes", "Remark");

			// With a note selected, each GetMenu lookup gives the enclosing connection, cube or
			// view, or the note itself.
			Assert.Same(Connection, Ui.Call(window, "GetMenuConnection"));
			Assert.Same(Sales, Ui.Call(window, "GetMenuCube"));
			Assert.Same(View, Ui.Call(window, "GetMenuView"));
			Assert.Same(View.Notes["Remark"], Ui.Call(window, "GetMenuNote"));
			Assert.Contains("Sales rose.", Shown);
		}

		[Fact]
		public void CubeShowsItsMembersAndALongLevelEndsInDots()
		{
			Select("FoodMart", "Sales");

			Assert.Contains("Month: January February", Shown);
			Assert.Contains("Product Name: Apple Juice", Shown);
			// A level longer than twenty members ends with " ..." in the pane, matching the marker
			// that the logic-layer test checks.
			Assert.Contains(" ...", Shown);
		}

		[Fact]
		public void ViewIsLaidOutAndKeepsItsLayoutAfterLeaving()
		{
			Select("FoodMart", "Sales", "Views", "Sales by store");
			AxOWC11.AxPivotTable pivot = (AxOWC11.AxPivotTable)Ui.Get(window, "axPivotTable");
			string layout = pivot.XMLData;
			Assert.Contains("<RowAxis><FieldSet Name=\"Store\"", layout);
			Assert.Contains("<ColumnAxis><FieldSet Name=\"Time\"", layout);
			Assert.Contains("<Total Name=\"Unit Sales\"", layout);

			// Moving to the Notes node stores the pivot layout in View.XmlData. Clearing the pivot
			// and selecting the view again then shows that the layout comes back from the view.
			Select("FoodMart", "Sales", "Views", "Sales by store", "Notes");
			Assert.Equal(layout, View.XmlData);
			pivot.XMLData = "<PivotTable ConnectionString=\"\" DataMember=\"\" TitleBar=\"False\" />";

			Select("FoodMart", "Sales", "Views", "Sales by store");
			Assert.Equal(layout, pivot.XMLData);
		}

		[Fact]
		public void NewConnectionAddsTheCatalogAndRefusesOtherProviders()
		{
			// NewDocument empties the tree first, so a FoodMart node can only come from the
			// connection added here.
			Ui.Call(window, "NewDocument");
			Ui.Answering(delegate { Run(window, "miDatabase_NewConnection_Click"); },
				Ui.Type("Provider=SQLOLEDB;Data Source=server"),
				Ui.Message("only supports MSOLAP providers", DialogResult.OK));
			// A provider other than MSOLAP gets a message and adds nothing.
			Assert.Null(Node("FoodMart"));

			Ui.Answering(delegate { Run(window, "miDatabase_NewConnection_Click"); }, Ui.Type(LogicLayerTests.SampleConnection));

			// The sample catalog has three cubes, and each has a Views node.
			Assert.Equal(3, Node("FoodMart").Nodes.Count);
			Assert.NotNull(Node("FoodMart", "Budget", "Views"));
			Assert.EndsWith("Untitled.obs*", window.Text);
		}

		[Fact]
		public void PropertiesChangeTheConnectionStringOfAnMsolapProviderOnly()
		{
			Select("FoodMart");
			// Appending an option keeps the MSOLAP provider, so the change is accepted. The
			// SQLOLEDB string that follows is refused and leaves the first change in place.
			string changed = LogicLayerTests.SampleConnection + ";Timeout=5";

			Ui.Answering(delegate { Run(window, "miDatabase_Properties_Click"); }, Ui.Type(changed));
			Assert.Equal(changed, Connection.ConnectionString);

			Ui.Answering(delegate { Run(window, "miDatabase_Properties_Click"); },
				Ui.Type("Provider=SQLOLEDB;Data Source=server"),
				Ui.Message("only supports MSOLAP providers", DialogResult.OK));
			Assert.Equal(changed, Connection.ConnectionString);
		}

		[Fact]
		public void RefreshKeepsTheViewsAndLoadsTheCatalogAndTheCubeAgain()
		{
			string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleServer.xml");
			// The server file is copied so that it can be edited without touching the shared
			// sample, and the window is rebuilt on a document that points at the copy.
			string server = Path.GetTempFileName();
			File.Copy(sample, server, true);
			window.Dispose();
			document = LogicLayerTests.SampleDocument(LogicLayerTests.SampleConnection.Replace(sample, server));
			window = Ui.Open(document);
			Select("FoodMart", "Budget");
			// The copy gains a 1999 member after Budget was first shown. The Year line then checks
			// that miDatabase_Refresh_Click reloads it, and the next check shows the view's pivot
			// layout survives the refresh.
			File.WriteAllText(server, File.ReadAllText(sample).Replace("<Member Name=\"1998\"/>", "<Member Name=\"1998\"/><Member Name=\"1999\"/>"));

			Select("FoodMart");
			Run(window, "miDatabase_Refresh_Click");

			Select("FoodMart", "Budget");
			Assert.Contains("Year: 1997 1998 1999", Shown);
			Select("FoodMart", "Sales", "Views", "Sales by store");
			Assert.Contains("<RowAxis><FieldSet Name=\"Store\"", ((AxOWC11.AxPivotTable)Ui.Get(window, "axPivotTable")).XMLData);

			Select("FoodMart", "Sales");
			ArrayList dimensions = Sales.Dimensions;
			Run(window, "miItem_Refresh_Click");
			// On a cube, miItem_Refresh_Click builds a new Dimensions list, as Cube.Refresh does
			// in the logic-layer test.
			Assert.NotSame(dimensions, Sales.Dimensions);
			Assert.Contains("Product Name: Apple Juice", Shown);
			File.Delete(server);
		}

		[Fact]
		public void NotesAreWrittenEditedAndDeleted()
		{
			Select("FoodMart", "Sales", "Views", "Sales by store");
			Ui.Answering(delegate { Run(window, "mnNote_New_Click"); }, delegate(Form dialog)
			{
				((TextBox)Ui.Get(dialog, "tbTitle")).Text = "Plan";
				((NoteEditor)Ui.Get(dialog, "neEditor")).NoteData = @"{\rtf1\ansi Open two stores.\par}";
				Ui.Call(dialog, "OnSave");
			});
			Assert.NotNull(Node("FoodMart", "Sales", "Views", "Sales by store", "Notes", "Plan"));
			Assert.Contains("Open two stores.", Shown);

			Select("FoodMart", "Sales", "Views", "Sales by store", "Notes", "Plan");
			Ui.Answering(delegate { Run(window, "miItem_EditItem_Click"); }, delegate(Form dialog)
			{
				((TextBox)Ui.Get(dialog, "tbTitle")).Text = "Plans";
				((NoteEditor)Ui.Get(dialog, "neEditor")).NoteData = @"{\rtf1\ansi Open three stores.\par}";
				Ui.Call(dialog, "OnSave");
			});
			Assert.Contains("Open three stores.", Shown);

			// After the Yes confirmation the delete leaves only the two sample notes.
			Ui.Answering(delegate { Run(window, "miItem_Delete_Click"); }, Ui.Message("Are you sure", DialogResult.Yes));
			Assert.Equal(2, View.Notes.Count);
			Assert.Null(Node("FoodMart", "Sales", "Views", "Sales by store", "Notes", "Plans"));
		}

		[Fact]
		public void RenamedViewIsKeptOnceThenTheViewAndTheCatalogAreDeleted()
		{
			Select("FoodMart", "Sales", "Views", "Sales by store");
			Ui.Answering(delegate { Run(window, "miItem_EditItem_Click"); }, delegate(Form dialog)
			{
				((TextBox)Ui.Get(dialog, "tbxViewName")).Text = "Store sales";
				Ui.Call(dialog, "OnSave");
			});
			// Renaming moves the view to the new key rather than adding a second entry.
			Assert.Equal(new object[] { "Store sales" }, new ArrayList(Sales.Views.Keys).ToArray());

			Ui.Answering(delegate { Run(window, "miItem_Delete_Click"); }, Ui.Message("Are you sure", DialogResult.Yes));
			Assert.Equal(0, Sales.Views.Count);
			Assert.Null(Node("FoodMart", "Sales", "Views", "Store sales"));

			Select("FoodMart");
			Ui.Answering(delegate { Run(window, "miItem_Delete_Click"); }, Ui.Message("Are you sure", DialogResult.Yes));
			Assert.Equal(0, document.Connections.Count);
			Assert.Null(Node("FoodMart"));
		}

		[Fact]
		public void LeavingAShownViewKeepsItsLayoutInThatView()
		{
			Select("FoodMart", "Sales", "Views", "Sales by store");
			string layout = ((AxOWC11.AxPivotTable)Ui.Get(window, "axPivotTable")).XMLData;

			// Starting a new project while a view is shown stores the view's layout before the
			// tree is cleared.
			Run(window, "miFile_NewProject_Click");

			Assert.Equal(layout, View.XmlData);
			Assert.Null(Node("FoodMart"));
		}

		/// <summary>Built when a file is read, as every type that a file names is.</summary>
		[Serializable]
		private class Foreign : System.Runtime.Serialization.ISerializable
		{
			/// <summary>
			/// Only the deserialization constructor sets this, so it stays false unless the
			/// formatter builds a Foreign.
			/// </summary>
			internal static bool Built;

			public Foreign()
			{
			}

			/// <summary>
			/// BinaryFormatter calls this constructor when it reads an ISerializable type.
			/// </summary>
			private Foreign(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
				Built = true;
			}

			public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			{
			}
		}

		[Fact]
		public void DocumentIsSavedAndOpenedAgainAndAFileOfOtherTypesIsRefused()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".obs");
			// The document is saved to a GUID-named file, and NewDocument then empties the window,
			// so only opening that file can bring the tree back.
			Ui.Answering(delegate { Run(window, "miFile_SaveProject_Click"); }, Ui.FileName(file));
			Ui.Call(window, "NewDocument");

			Ui.Answering(delegate { Run(window, "miFile_OpenFile_Click"); }, Ui.FileName(file));
			Assert.NotNull(Node("FoodMart", "Sales", "Views", "Sales by store", "Notes", "Remark"));
			Assert.EndsWith(Path.GetFileNameWithoutExtension(file), window.Text);

			// The same file is overwritten with a stream holding only a Foreign. Opening it is
			// expected to build no Foreign and keep the current tree.
			using (FileStream stream = File.Create(file))
			{
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new Foreign());
			}
			Ui.Answering(delegate { Run(window, "miFile_OpenFile_Click"); }, Ui.FileName(file));
			Assert.False(Foreign.Built);
			Assert.NotNull(Node("FoodMart", "Sales", "Views", "Sales by store"));
			File.Delete(file);
		}

		[Fact]
		public void ContextMenuOverNoNodeLeavesTheCommandsOnTheNodeTheyNamed()
		{
			Select("FoodMart", "Sales");
			// A point five pixels above the tree's bottom edge is expected to hit no node, so the
			// context menu opens with no items.
			Ui.Set(window, "mouseLocation", new System.Drawing.Point(5, ((TreeView)Ui.Get(window, "Projecttree")).Height - 5));
			Run(window, "cmTree_Popup");
			Assert.Empty(((ContextMenu)Ui.Get(window, "cmTree")).MenuItems);

			// The earlier selection of Sales still decides the command: New Item opens a
			// ViewEditorDlg, which is then cancelled.
			Ui.Answering(delegate { Run(window, "miItem_NewItem_Click"); }, delegate(Form dialog)
			{
				Assert.IsType<ViewEditorDlg>(dialog);
				dialog.DialogResult = DialogResult.Cancel;
			});
		}

		[Fact]
		public void ContextMenuOnAnotherNodeLeavesTheShownViewPrintedShownAndKept()
		{
			Select("FoodMart", "Sales", "Views", "Sales by store");
			string layout = ((AxOWC11.AxPivotTable)Ui.Get(window, "axPivotTable")).XMLData;
			TreeNode budget = Node("FoodMart", "Budget");
			// A point two pixels inside Budget's bounds makes Budget the MenuNode, while the
			// tree's selection stays on the Sales view.
			Ui.Set(window, "mouseLocation", new System.Drawing.Point(budget.Bounds.X + 2, budget.Bounds.Y + 2));
			Run(window, "cmTree_Popup");
			Assert.Same(budget, Ui.Get(window, "MenuNode"));

			// ViewPrintPrep runs and the About dialog opens and closes after the menu node has
			// moved away. The layout must still reach View.XmlData when the Notes node is
			// selected.
			Ui.Call(window, "ViewPrintPrep");
			Assert.Contains("Sales rose.", Shown);
			Ui.Answering(delegate { Run(window, "miHelp_About_Click"); }, delegate(Form dialog) { dialog.DialogResult = DialogResult.OK; });
			Select("FoodMart", "Sales", "Views", "Sales by store", "Notes");

			Assert.Equal(layout, View.XmlData);
		}

		[Fact]
		public void PreferencesSwitchTheColourScheme()
		{
			// The stored scheme is read first and restored in finally, so the test leaves the
			// colour setting as it found it.
			bool enhanced = GeneralRegistry.GetColorScheme();
			try
			{
				// The delegate checks the radio button for the other scheme and saves, which flips
				// the stored setting.
				Ui.Answering(delegate { Run(window, "miFile_Prefrences_Click"); }, delegate(Form dialog)
				{
					((RadioButton)Ui.Get(dialog, enhanced ? "rbSystemColors" : "rbEnhanced")).Checked = true;
					Ui.Call(dialog, "OnSave");
				});
				Assert.Equal(!enhanced, GeneralRegistry.GetColorScheme());
				Assert.Equal(ColorManager.BackgroundColor, ((RichTextBox)Ui.Get(window, "rtbData")).BackColor);
			}
			finally
			{
				GeneralRegistry.SetColorScheme(enhanced);
			}
		}

		[Fact]
		public void AboutShowsTheNameAndVersion()
		{
			string shown = null;
			Ui.Answering(delegate { Run(window, "miHelp_About_Click"); }, delegate(Form dialog)
			{
				// Texts walks the whole control tree, so labels nested inside panels are included.
				shown = dialog.Text + " " + Texts(dialog);
				dialog.DialogResult = DialogResult.OK;
			});
			Assert.Contains("Observer", shown);
			Assert.Contains("Version:" + Application.ProductVersion, shown);
		}

		[Fact]
		public void SplashClosesAfterItsPeriodAlsoWhileADialogIsOpen()
		{
			// The window opened for the test shows its splash for 5 s; a dialog stays open past that.
			Form dialog = new Form();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			// 6000 ms is past the splash period stated above. ShowDialog blocks until the tick
			// closes the dialog and runs the message loop meanwhile, so the splash's own timer can
			// fire.
			timer.Interval = 6000;
			timer.Tick += delegate { dialog.Close(); };
			timer.Start();
			dialog.ShowDialog();
			timer.Dispose();
			foreach (Form form in Application.OpenForms)
			{
				Assert.IsNotType<SplashScreen>(form);
			}
		}

		private static string Texts(Control control)
		{
			// The recursion depth follows the nesting of the controls. Texts are joined with
			// single spaces, and empty texts are kept.
			string texts = control.Text;
			foreach (Control child in control.Controls)
			{
				texts += " " + Texts(child);
			}
			return texts;
		}

		[Fact]
		public void HelpOpensObserverChmBesideTheProgram()
		{
			string seen = Path.GetTempFileName();
			string viewer = Path.GetTempFileName();
			// A shell script that writes its first argument to the seen file is named in
			// MONO_HELP_VIEWER, so the argument it is started with can be read back.
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > " + seen + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);

			Run(window, "miHelp_Content_Click");

			// The viewer runs as a separate process, so the test waits up to 50 × 100 ms = 5 s for
			// the script to write.
			for (int i = 0; i < 50 && new FileInfo(seen).Length == 0; i++)
			{
				Thread.Sleep(100);
			}
			Assert.Equal(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Observer.chm"), File.ReadAllText(seen).Trim());
		}
	}
}

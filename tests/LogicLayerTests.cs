/*
 * Logic-layer tests on a sample document. SampleDocument builds one OLAP connection whose data
 * source is SampleServer.xml beside the test binaries, with a Sales view carrying two rich-text
 * notes, and the UI tests use the same document. Save and Open round-trip a Document through
 * BinaryFormatter in memory, and Names collects the Name property of any sequence for comparison.
 * The assembly attribute runs every test in the assembly one at a time.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using BririMex.Observer.LogicLayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BririMex.Tests
{
	public class LogicLayerTests
	{
		/// <summary>The sample server file that the stand-in for the OLAP server reads.</summary>
		internal static readonly string SampleConnection = "Provider=MSOLAP;Data Source="
			+ Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleServer.xml") + ";Initial Catalog=FoodMart";

		/// <summary>
		/// A given connection string replaces the sample one, for example one naming a copy of the
		/// server file. The connection is stored under connection.Name, which the tests read back
		/// as "FoodMart".
		/// </summary>
		internal static Document SampleDocument(string connectionString = null)
		{
			Document document = new Document();
			OlapConnection connection = new OlapConnection(connectionString ?? SampleConnection);
			document.Connections[connection.Name] = connection;
			Cube cube = (Cube)connection.Cubes["Sales"];
			LogicalView view = new LogicalView();
			view.Name = "Sales by store";
			view.XDims.Add("Store");
			view.YDims.Add("Time");
			view.PageDims.Add("Product");
			view.Measuers.Add("Unit Sales");
			AddNote(view, "Remark", "Sales rose.");
			AddNote(view, "Outlook", "Sales will rise again next year.");
			cube.Views[view.Name] = view;
			return document;
		}

		/// <summary>Adds a note written, as the note editor writes it, in rich text.</summary>
		private static void AddNote(LogicalView view, string name, string text)
		{
			RichTextBox box = new RichTextBox();
			box.Text = text;
			Note note = new Note();
			note.Name = name;
			// The note keeps the box's Rtf rather than its plain text, so the sample notes hold
			// RTF markup.
			note.Data = box.Rtf;
			view.Notes[note.Name] = note;
		}

		private static byte[] Save(Document document)
		{
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, document);
			return stream.ToArray();
		}

		private static Document Open(byte[] data)
		{
			return (Document)new BinaryFormatter().Deserialize(new MemoryStream(data));
		}

		private static ArrayList Names(IEnumerable items)
		{
			ArrayList names = new ArrayList();
			foreach (object item in items)
			{
				// The Name property is read through reflection. For an item without a public Name,
				// GetProperty returns null and the call throws.
				names.Add(item.GetType().GetProperty("Name").GetValue(item, null));
			}
			return names;
		}

		[Fact]
		public void DocumentSavesAndOpensAgain()
		{
			Document document = SampleDocument();
			OlapConnection connection = (OlapConnection)document.Connections["FoodMart"];
			Cube cube = (Cube)connection.Cubes["Sales"];
			ArrayList dimensions = Names(cube.Dimensions);
			Assert.True(dimensions.Contains("Measures"));

			Document opened = Open(Save(document));

			OlapConnection openedConnection = (OlapConnection)opened.Connections["FoodMart"];
			Assert.Equal(SampleConnection, openedConnection.ConnectionString);
			ArrayList cubes = new ArrayList(openedConnection.Cubes.Keys);
			cubes.Sort();
			Assert.Equal(new object[] { "Budget", "Sales", "Warehouse" }, cubes.ToArray());
			Cube openedCube = (Cube)openedConnection.Cubes["Sales"];
			Assert.True(openedCube.IsInitalized());
			Assert.Equal(dimensions, Names(openedCube.Dimensions));
			LogicalView view = (LogicalView)openedCube.Views["Sales by store"];
			// SampleDocument sets no layout XML, so the field is still null after the round trip.
			Assert.Null(view.XmlData);
			Assert.Equal(new object[] { "Store" }, view.XDims.ToArray());
			Assert.Equal(new object[] { "Time" }, view.YDims.ToArray());
			Assert.Equal(new object[] { "Product" }, view.PageDims.ToArray());
			Assert.Equal(new object[] { "Unit Sales" }, view.Measuers.ToArray());
			Note note = (Note)view.Notes["Remark"];
			Assert.Equal(((Note)((LogicalView)cube.Views["Sales by store"]).Notes["Remark"]).Data, note.Data);
		}

		[Fact]
		public void DocumentOfAnotherVersionIsRefused()
		{
			byte[] data = Save(new Document());
			string text = Encoding.ASCII.GetString(data);
			// This finds the first byte 3 directly followed by the text "2.0" in the saved bytes.
			// Writing 9 over the "2" at at + 1 makes Open meet a different value there.
			int at = text.IndexOf("\u00032.0");
			Assert.True(at > 0);
			data[at + 1] = (byte)'9';
			Exception error = Record.Exception(delegate { Open(data); });
			// The error can arrive wrapped by deserialization, so the innermost exception holds
			// the message being checked.
			while (error.InnerException != null)
			{
				error = error.InnerException;
			}
			Assert.Equal("Wrong Version number", error.Message);
		}

		[Fact]
		public void LongLevelKeepsTwentyMembersAndAMarker()
		{
			ADOMD.CatalogClass catalog = new ADOMD.CatalogClass();
			catalog.let_ActiveConnection(SampleConnection);
			ADOMD.Level longLevel = null;
			// Walks every level of every cube on the sample server and keeps the last level found
			// with more than 20 members.
			foreach (ADOMD.CubeDef cubeDef in catalog.CubeDefs)
				foreach (ADOMD.Dimension dimension in cubeDef.Dimensions)
					foreach (ADOMD.Hierarchy hierarchy in dimension.Hierarchies)
						foreach (ADOMD.Level level in hierarchy.Levels)
							if (level.Members.Count > 20) longLevel = level;

			ArrayList members = Names(new Level(longLevel).Members);

			// Level keeps the first 20 members and appends a "..." entry. A longer level therefore
			// gives 21 names, and index 19 matches the server's 20th member.
			Assert.Equal(21, members.Count);
			Assert.Equal(longLevel.Members[19].Name, members[19]);
			Assert.Equal("...", members[20]);
		}

		[Fact]
		public void RefreshedCubeLoadsItsDimensionsAgain()
		{
			Cube cube = new Cube("Sales", SampleConnection);
			ArrayList first = cube.Dimensions;
			// Dimensions returns the same list on repeated reads until Refresh, which builds a new
			// list with the same names.
			Assert.Same(first, cube.Dimensions);

			cube.Refresh();

			Assert.NotSame(first, cube.Dimensions);
			Assert.Equal(Names(first), Names(cube.Dimensions));
		}
	}
}

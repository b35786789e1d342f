// Stands in for ADOMD, the OLAP server client: it reads a local server file instead of a server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ADOMD
{
	/// <summary>
	/// One catalog of a server file. The connection string's Data Source names the file (XML of
	/// Server/Catalog/Cube/Dimension/Hierarchy/Level/Member elements, each with a Name attribute;
	/// a relative path is taken from the current directory), and Initial Catalog the catalog.
	/// </summary>
	public class CatalogClass
	{
		private string name;
		private List<CubeDef> cubeDefs = new List<CubeDef>();

		/// <summary>
		/// Reads the catalog that the connection string names; throws if the file or the catalog
		/// is missing.
		/// </summary>
		public void let_ActiveConnection(object connection)
		{
			string connectionString = (string)connection;
			string file = ADODB.ConnectionClass.Part(connectionString, "Data Source");
			string catalog = ADODB.ConnectionClass.Part(connectionString, "Initial Catalog");
			if (file.Length == 0)
			{
				throw new ArgumentException("The connection string names no Data Source (OLAP server file): " + connectionString);
			}
			if (!File.Exists(file))
			{
				throw new FileNotFoundException("The OLAP server file " + Path.GetFullPath(file) + " does not exist.", file);
			}
			XmlDocument document = new XmlDocument();
			document.Load(file);
			foreach (XmlElement element in document.DocumentElement.SelectNodes("Catalog"))
			{
				if (string.Compare(element.GetAttribute("Name"), catalog, true) == 0)
				{
					List<CubeDef> cubes = new List<CubeDef>();
					foreach (XmlElement child in element.SelectNodes("Cube"))
					{
						cubes.Add(new CubeDef(child));
					}
					name = element.GetAttribute("Name");
					cubeDefs = cubes;
					return;
				}
			}
			throw new ArgumentException("The OLAP server file " + Path.GetFullPath(file) + " has no catalog named '" + catalog + "'.");
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public List<CubeDef> CubeDefs
		{
			get
			{
				return cubeDefs;
			}
		}
	}

	public class CubeDef
	{
		private string name;
		private List<Dimension> dimensions = new List<Dimension>();

		internal CubeDef(XmlElement element)
		{
			name = element.GetAttribute("Name");
			foreach (XmlElement child in element.SelectNodes("Dimension"))
			{
				dimensions.Add(new Dimension(child));
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public List<Dimension> Dimensions
		{
			get
			{
				return dimensions;
			}
		}
	}

	public class Dimension
	{
		private string name;
		private List<Hierarchy> hierarchies = new List<Hierarchy>();

		internal Dimension(XmlElement element)
		{
			name = element.GetAttribute("Name");
			foreach (XmlElement child in element.SelectNodes("Hierarchy"))
			{
				hierarchies.Add(new Hierarchy(child));
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public List<Hierarchy> Hierarchies
		{
			get
			{
				return hierarchies;
			}
		}
	}

	public class Hierarchy
	{
		private string name;
		private List<Level> levels = new List<Level>();

		internal Hierarchy(XmlElement element)
		{
			name = element.GetAttribute("Name");
			foreach (XmlElement child in element.SelectNodes("Level"))
			{
				levels.Add(new Level(child));
			}
		}

		/// <summary>
		/// The hierarchy's name; empty for a dimension's default hierarchy.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		public List<Level> Levels
		{
			get
			{
				return levels;
			}
		}
	}

	public class Level
	{
		private string name;
		private List<Member> members = new List<Member>();

		internal Level(XmlElement element)
		{
			name = element.GetAttribute("Name");
			foreach (XmlElement child in element.SelectNodes("Member"))
			{
				members.Add(new Member(child.GetAttribute("Name")));
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public List<Member> Members
		{
			get
			{
				return members;
			}
		}
	}

	public class Member
	{
		private string name;

		internal Member(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get
			{
				return name;
			}
		}
	}
}

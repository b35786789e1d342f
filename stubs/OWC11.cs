// Stands in for OWC11, the Office Web Components 11 type library: the pivot table's view, field sets,
// totals and axes, the chart's settings, and the event delegates.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OWC11
{
	public enum ChartChartTypeEnum
	{
		chChartTypeColumnClustered3D
	}

	public enum ChartPlotAggregatesEnum
	{
		chPlotAggregatesSeries
	}

	public delegate void IChartEvents_BeforeContextMenuEventHandler(object sender, AxOWC11.IChartEvents_BeforeContextMenuEvent e);

	public delegate void IPivotControlEvents_BeforeContextMenuEventHandler(object sender, AxOWC11.IPivotControlEvents_BeforeContextMenuEvent e);

	/// <summary>
	/// A value an event handler can set, such as the cancel flag of BeforeContextMenu.
	/// </summary>
	public class ByRef
	{
		private object value;

		public object Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}
	}

	/// <summary>
	/// The one chart of a chart space.
	/// </summary>
	public class ChChart
	{
		private bool hasLegend;
		private ChartChartTypeEnum type;

		public bool HasLegend
		{
			get
			{
				return hasLegend;
			}
			set
			{
				hasLegend = value;
			}
		}

		public ChartChartTypeEnum Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}

	public class PivotLabel
	{
		private bool visible = true;

		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}
	}

	/// <summary>
	/// A named field set or total.
	/// </summary>
	public class PivotItem
	{
		private string name;

		internal PivotItem(string name)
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

	/// <summary>
	/// A dimension of the cube; Members are the names the table shows for it.
	/// </summary>
	public class PivotFieldSet : PivotItem
	{
		internal List<string> Members;

		internal PivotFieldSet(string name, List<string> members) : base(name)
		{
			Members = members;
		}
	}

	/// <summary>
	/// A member of the cube's Measures dimension.
	/// </summary>
	public class PivotTotal : PivotItem
	{
		internal PivotTotal(string name) : base(name)
		{
		}
	}

	/// <summary>
	/// Field sets or totals by name; an unknown name throws.
	/// </summary>
	public class PivotItems<T> where T : PivotItem
	{
		private List<T> items = new List<T>();

		public T this[string name]
		{
			get
			{
				foreach (T item in items)
				{
					if (item.Name == name)
					{
						return item;
					}
				}
				throw new ArgumentException("The cube has no " + typeof(T).Name + " named '" + name + "'.");
			}
		}

		internal void Add(T item)
		{
			items.Add(item);
		}
	}

	/// <summary>
	/// An axis holding field sets in order.
	/// </summary>
	public class PivotAxis
	{
		private PivotView view;
		internal List<PivotFieldSet> Sets = new List<PivotFieldSet>();

		internal PivotAxis(PivotView view)
		{
			this.view = view;
		}

		/// <summary>
		/// Appends the set to this axis, taking it off any axis it was on (a set is on one axis
		/// at most, so it always moves; before is not read).
		/// </summary>
		public void InsertFieldSet(PivotFieldSet set, object before, bool remove)
		{
			view.ColumnAxis.Sets.Remove(set);
			view.RowAxis.Sets.Remove(set);
			view.FilterAxis.Sets.Remove(set);
			Sets.Add(set);
			view.Changed();
		}
	}

	public class PivotGroupAxis : PivotAxis
	{
		internal PivotGroupAxis(PivotView view) : base(view)
		{
		}
	}

	public class PivotFilterAxis : PivotAxis
	{
		internal PivotFilterAxis(PivotView view) : base(view)
		{
		}
	}

	public class PivotDataAxis
	{
		private PivotView view;
		internal List<PivotTotal> Totals = new List<PivotTotal>();

		internal PivotDataAxis(PivotView view)
		{
			this.view = view;
		}

		/// <summary>
		/// Appends the total unless it is there already (before is not read).
		/// </summary>
		public void InsertTotal(PivotTotal total, object before)
		{
			if (!Totals.Contains(total))
			{
				Totals.Add(total);
			}
			view.Changed();
		}
	}

	/// <summary>
	/// The layout of a pivot table on one cube: its field sets and totals, read from the cube
	/// through ADOMD when first asked for, and the axes they are placed on.
	/// </summary>
	public class PivotView
	{
		private Control owner;
		private string connectionString;
		private string cubeName;
		private PivotItems<PivotFieldSet> fieldSets;
		private PivotItems<PivotTotal> totals;
		private PivotLabel titleBar = new PivotLabel();
		private PivotGroupAxis columnAxis;
		private PivotGroupAxis rowAxis;
		private PivotFilterAxis filterAxis;
		private PivotDataAxis dataAxis;

		internal PivotView(Control owner, string connectionString, string cubeName)
		{
			this.owner = owner;
			this.connectionString = connectionString;
			this.cubeName = cubeName;
			columnAxis = new PivotGroupAxis(this);
			rowAxis = new PivotGroupAxis(this);
			filterAxis = new PivotFilterAxis(this);
			dataAxis = new PivotDataAxis(this);
		}

		public PivotLabel TitleBar
		{
			get
			{
				return titleBar;
			}
		}

		/// <summary>
		/// The cube's dimensions by name.
		/// </summary>
		public PivotItems<PivotFieldSet> FieldSets
		{
			get
			{
				Load();
				return fieldSets;
			}
		}

		/// <summary>
		/// The members of the cube's Measures dimension by name.
		/// </summary>
		public PivotItems<PivotTotal> Totals
		{
			get
			{
				Load();
				return totals;
			}
		}

		public PivotGroupAxis ColumnAxis
		{
			get
			{
				return columnAxis;
			}
		}

		public PivotGroupAxis RowAxis
		{
			get
			{
				return rowAxis;
			}
		}

		public PivotFilterAxis FilterAxis
		{
			get
			{
				return filterAxis;
			}
		}

		public PivotDataAxis DataAxis
		{
			get
			{
				return dataAxis;
			}
		}

		internal void Changed()
		{
			owner.Invalidate();
		}

		private void Load()
		{
			if (fieldSets != null)
			{
				return;
			}
			ADOMD.CatalogClass catalog = new ADOMD.CatalogClass();
			catalog.let_ActiveConnection(connectionString);
			ADOMD.CubeDef cube = null;
			foreach (ADOMD.CubeDef cubeDef in catalog.CubeDefs)
			{
				if (cubeDef.Name == cubeName)
				{
					cube = cubeDef;
				}
			}
			if (cube == null)
			{
				throw new ArgumentException("The catalog " + catalog.Name + " has no cube named '" + cubeName + "'.");
			}
			PivotItems<PivotFieldSet> sets = new PivotItems<PivotFieldSet>();
			PivotItems<PivotTotal> measures = new PivotItems<PivotTotal>();
			foreach (ADOMD.Dimension dimension in cube.Dimensions)
			{
				sets.Add(new PivotFieldSet(dimension.Name, ShownMembers(dimension)));
				if (dimension.Name == "Measures" && dimension.Hierarchies.Count > 0 && dimension.Hierarchies[0].Levels.Count > 0)
				{
					foreach (ADOMD.Member member in dimension.Hierarchies[0].Levels[0].Members)
					{
						measures.Add(new PivotTotal(member.Name));
					}
				}
			}
			fieldSets = sets;
			totals = measures;
		}

		/// <summary>
		/// The member names of the dimension's first level that has several members (else of its
		/// last level).
		/// </summary>
		private static List<string> ShownMembers(ADOMD.Dimension dimension)
		{
			List<string> names = new List<string>();
			foreach (ADOMD.Hierarchy hierarchy in dimension.Hierarchies)
			{
				foreach (ADOMD.Level level in hierarchy.Levels)
				{
					if (names.Count > 1)
					{
						return names;
					}
					names.Clear();
					foreach (ADOMD.Member member in level.Members)
					{
						names.Add(member.Name);
					}
				}
			}
			return names;
		}
	}
}

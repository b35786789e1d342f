/*
 * Dimension is a serializable snapshot of one ADOMD dimension: its name and a list of Hierarchy
 * objects built in source order. The constructor copies the whole subtree eagerly, and custom
 * serialization stores the name and the list under fixed keys.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Dimension:System.Runtime.Serialization.ISerializable
	{
		private const string NAME="Name";
		private const string HIERARCHIES="Hierarchies";
		
		private string name;
		private ArrayList hierarchies;

		public Dimension(ADOMD.Dimension dim)
		{
			this.name = dim.Name;
			this.hierarchies = new ArrayList();
			// Each Hierarchy in turn builds its levels and their members, so constructing one
			// Dimension reads the entire dimension subtree from the ADOMD object.
			foreach(ADOMD.Hierarchy hierarchy in dim.Hierarchies)
			{
				hierarchies.Add(new Hierarchy(hierarchy));
			}
		}

		//Readonly
		public string Name
		{
			get{return name;}
		}

		//ReadOnly
		public ArrayList Hierarchies
		{
			get{return this.hierarchies;}
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Dimension(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.name = info.GetString(NAME);
			// The as cast yields null instead of throwing when the stored value is not an
			// ArrayList.
			this.hierarchies = info.GetValue(HIERARCHIES,typeof(ArrayList)) as ArrayList;
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(NAME,this.name);
			info.AddValue(HIERARCHIES,this.hierarchies);
		}
		
			
	}
}

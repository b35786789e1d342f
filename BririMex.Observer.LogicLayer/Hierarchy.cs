/*
 * Hierarchy copies one ADOMD hierarchy's name and its levels, in source order, into serializable
 * Level objects, each of which caps how many members it keeps. The name and the level list are
 * stored under fixed keys when serialized.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Hierarchy:System.Runtime.Serialization.ISerializable
	{
		private const string NAME="Name";
		private const string LEVELS="Levels";

        private string name;
		private ArrayList levels;

		public Hierarchy(ADOMD.Hierarchy hr)
		{
			this.name = hr.Name;
			levels = new ArrayList();
			foreach(ADOMD.Level lvl in hr.Levels)
			{
				levels.Add(new Level(lvl));
			}
		}
		//Read Only
		public string Name
		{
			get{return name;}
		}
           
		//Read only
		public ArrayList Levels
		{
			get{return levels;}
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Hierarchy(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.name = info.GetString(NAME);
			// The as cast gives null, not an exception, when the stored value is not an ArrayList.
			this.levels = info.GetValue(LEVELS,typeof(ArrayList)) as ArrayList;
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(NAME,this.name);
			info.AddValue(LEVELS,this.levels);
		}
		
			
	}
}

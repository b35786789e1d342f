/*
 * Level copies an ADOMD level's name and at most the first 20 member names into Member objects.
 * When the level has more members, it appends one Member named "..." as an overflow marker. Name
 * and member list are serialized under fixed keys.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Level:ISerializable
	{
		private const int MaxMemberNumber=20;
		private const string NAME="Name";
		private const string MEMBERS="Members";

		private string name;
		private ArrayList members;

		public Level(ADOMD.Level lvl)
		{
			this.name = lvl.Name;
			members = new ArrayList();
			// Example: a level with 35 members yields 20 copies plus "...", 21 entries in all.
			// With exactly 20 members it yields 20 entries and no marker. With 5 members it yields
			// 5.
			int lvlcount = lvl.Members.Count>MaxMemberNumber?MaxMemberNumber:lvl.Members.Count;
			for(int count=0;count<lvlcount;count++)
			{
				// Members are read by zero-based position, so the kept members are the first ones
				// in the collection's order.
				ADOMD.Member mbr = lvl.Members[count];
				members.Add(new Member(mbr.Name));
			}
			if(lvl.Members.Count>MaxMemberNumber)
			{members.Add(new Member("..."));}
		}

		//Read Only
		public string Name
		{
			get{return name;}
		}
           
		//Read Only
		public ArrayList Members
		{
			get{return members;}
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Level(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.name = info.GetString(NAME);
			this.members = info.GetValue(MEMBERS,typeof(ArrayList)) as ArrayList;
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(NAME,this.name);
			info.AddValue(MEMBERS,this.members);
		}
		
			
	}
}

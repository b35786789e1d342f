/*
 * Member is an immutable holder for one member name, or for the "..." marker that Level appends,
 * and serializes that name as a single value.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Member:ISerializable
	{
		private const string NAME="Name";
		private string name;		
		
		public Member(string name)
		{
			this.name = name;
		}

		//Read only
		public string Name
		{
			get{return name;}
		}    

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Member(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.name = info.GetString(NAME);			
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(NAME,this.name);							
		}				
	}
}

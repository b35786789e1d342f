/*
 * Note is a mutable name and text pair whose two strings are serialized under fixed keys. ToString
 * returns the name, so a note displays as its name wherever ToString is used.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Note:ISerializable
	{
		private const string NAME="Name";
		private const string DATA="Data";

		private string name;
		private string data;
		
		/// <summary>
		/// Both fields stay null until their setters are called.
		/// </summary>
		public Note()
		{
			
		}

		//Read/Write
		public string Name
		{
			get{return this.name;}
			set{this.name = value;}
		}
		public string Data
		{
			get{return this.data;}
			set{this.data = value;}
		}

		public override string ToString()
		{
			// Empty while Name was never set.
			return (name == null) ? string.Empty : name;
		}



		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Note(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// A note saved with no name or data set comes back with those fields null.
			this.name = info.GetString(NAME);	
			this.data = info.GetString(DATA);
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(NAME,this.name);			
			info.AddValue(DATA,this.data);
		}				
	}
}

/*
 * Document is the top-level unit that is saved: a table of OlapConnection objects keyed by
 * connection name, plus an in-memory modified flag and file name. NewConnection asks
 * OlapConnection to prompt the user and stores the result; Refresh forwards to every connection.
 * Serialization writes a version tag and the connection table. Deserialization rejects any tag
 * other than the current one. Name and modified are not serialized, so a loaded document starts
 * with the field initializer values.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Document:System.Runtime.Serialization.ISerializable
	{				 	
		private const string VERSIONNAME="Version";
		private const string DOCUMENTVERSION="2.0";
		private const string CONNECTIONS="Connections";
	
		private System.Collections.Hashtable olapConnections;
		private bool modified = false;
		private string name="Untitled.obs";
		
		private enum DBPROMPTOPTIONSENUM{					  	
			DBPROMPTOPTIONS_NONE	= 0, 
			DBPROMPTOPTIONS_WIZARDSHEET	= 1, 
			DBPROMPTOPTIONS_PROPERTYSHEET	= 2, 
			DBPROMPTOPTIONS_BROWSEONLY	= 8, 
			DBPROMPTOPTIONS_DISABLE_PROVIDER_SELECTION	= 16, 
			DBPROMPTOPTIONS_DISABLESAVEPASSWORD	= 32,
		}
				
		private enum DBSOURCETYPEENUM20{					 
			DBSOURCETYPE_DATASOURCE_TDP	= 1, 
			DBSOURCETYPE_DATASOURCE_MDP	= 3,			
		}
				
		public Document()
		{
			olapConnections = new Hashtable();
			modified = false;
		} 

		public bool Modified
		{
			get{return modified;}
			set{modified = value;}
		}

		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		public System.Collections.Hashtable Connections
		{
			get{return this.olapConnections;}
		}

		/// <summary>
		/// Returns false when OlapConnection.NewConnection gives null, meaning the dialog produced
		/// no connection or the provider was rejected.
		/// </summary>
		public bool NewConnection()
		{
			bool rval=false;
			OlapConnection newoconn = OlapConnection.NewConnection();
			if(newoconn!=null)
			{
				// Assigning through the indexer replaces any existing connection with the same
				// name instead of adding a duplicate.
				olapConnections[newoconn.Name]=newoconn;
				modified=true;
				rval=true;
			}
			return rval;
		}

		public void RemoveConnection()
		{

		}

		public void Refresh()
		{
			// OlapConnection.Refresh publishes its own exceptions, so one failing connection does
			// not stop the others from refreshing.
			foreach(DictionaryEntry entry in olapConnections)
			{
				OlapConnection oconn = entry.Value as OlapConnection;
				oconn.Refresh();
			}
		}
		




		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Document(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			string version = info.GetString(VERSIONNAME);
			// Only an exact "2.0" tag is accepted; any other tag throws, which fails the whole
			// deserialization.
			if(version.CompareTo(DOCUMENTVERSION)==0)
			{						
				this.olapConnections = info.GetValue(CONNECTIONS,typeof(System.Collections.Hashtable)) as System.Collections.Hashtable;				
			}
			else
			{
				throw new Exception("Wrong Version number");
			}			
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue(VERSIONNAME,DOCUMENTVERSION);			
			info.AddValue(CONNECTIONS,olapConnections);
		}		
	}
}

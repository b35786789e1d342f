/*
 * LogicalView is a named, serializable description of a view. It holds the lists exposed as YDims,
 * XDims, PageDims and Measuers, a Notes table, and an XML string. The collections are created
 * empty and handed out by reference, so callers change them in place; only Name and XmlData have
 * setters. Each part is serialized under its own key, with XmlData passed through Encryption.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using BririMex.Utilities;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class LogicalView:System.Runtime.Serialization.ISerializable
	{
		private const string NAME="Name";
		private const string YDIM="YDim";
		private const string XDIM="XDim";
		private const string PDIM="PDim";
		private const string MDIM="MDim";
		private const string NOTES="Notes";
		
		private const string XMLDATA="xmlData";

		private string name;
		private string xmlData;

		private ArrayList ydims;
		private ArrayList xdims;
		private ArrayList pagedims;
		private ArrayList measuers;
		private Hashtable notes;

		public LogicalView()
		{
			// Creating every collection here keeps the collection properties non-null on new
			// views, while name and xmlData start null.
			ydims = new ArrayList();
			xdims = new ArrayList();
			pagedims = new ArrayList();
			measuers = new ArrayList();
			notes = new Hashtable();
		}

		//ReadWrite
		public string Name
		{
			get{return name;}
			set{name = value;}
		}   
		public string XmlData
		{
			get{return xmlData;}
			set{xmlData=value;}
		}
		
		//ReadOnly
		public ArrayList YDims
		{
			get{return ydims;}
		}

		//ReadOnly
		public ArrayList XDims
		{
			get{return xdims;}			
		}
           
		//ReadOnly
		public ArrayList PageDims
		{
			get{return pagedims;}
		}

		//ReadOnly
		public ArrayList Measuers
		{
			get{return measuers;}
		}

		//ReadOnly
		public Hashtable Notes
		{
			get{return notes;}
		}

		public void Refresh()
		{
			
		}
		


		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private LogicalView(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.name = info.GetString(NAME);						
			// This must stay the inverse of the Encrypt call in GetObjectData, or restored XML
			// will not read back.
			this.xmlData = Encryption.Decrypt(info.GetString(XMLDATA));
			// Each key must match one written by GetObjectData; GetValue throws
			// SerializationException for a missing key, which fails the load.
			this.ydims = (ArrayList)info.GetValue(YDIM,typeof(ArrayList));
			this.xdims = (ArrayList)info.GetValue(XDIM,typeof(ArrayList));
			this.pagedims = (ArrayList)info.GetValue(PDIM,typeof(ArrayList));
			this.measuers = (ArrayList)info.GetValue(MDIM,typeof(ArrayList));
			this.notes = (Hashtable)info.GetValue(NOTES,typeof(Hashtable));

		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{			
			info.AddValue(NAME,this.name);
			info.AddValue(XMLDATA,Encryption.Encrypt(xmlData));
			info.AddValue(YDIM,this.ydims);
			info.AddValue(XDIM,this.xdims);
			info.AddValue(PDIM,this.pagedims);
			info.AddValue(MDIM,this.measuers);
			info.AddValue(NOTES,this.notes);
				
		}
	}
}

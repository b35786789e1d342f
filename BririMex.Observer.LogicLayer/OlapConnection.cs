/*
 * Represents one MSOLAP data source and the cubes in its catalog, keyed by cube name. The public
 * constructor loads at once: Initialize starts RetriveData on a worker thread, shows a modal
 * Progress dialog fed by the Progress event, and waits for the thread. Each cube is registered as
 * an unloaded Cube that shares this connection string, so dimension data is fetched later, cube by
 * cube. NewConnection and EditConnectionString use the Data Links dialog and accept only providers
 * whose name contains MSOLAP. Refresh re-reads the catalog synchronously. Serialization adds the
 * name, the local flag and the cube table to the base's encrypted connection string.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Threading;
using ADOMD;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using BririMex.UI.Controls;
using MSDASC;
using ADODB;
using ADODB_Connection = ADODB._Connection;
using ADODB_ConnectionClass = ADODB.ConnectionClass;
using System.Windows.Forms;


namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class OlapConnection:LazyInitialize,ISerializable,BririMex.UI.Controls.IProgressUI
	{	
		private const string NAMESTR="Name";
		private const string CONNSTR="ConnectionString";
		private const string LOCALCONNSTR="LocalConnectionString";
		private const string LOCAL="Local";
		private const string CUBESTR="CUBES";
		/// <summary>
		/// Maps a cube name to its Cube.
		/// </summary>
		private Hashtable cubes;
		private string name;
		/// <summary>
		/// Set only by SaveLocal or the setter and not serialized; a deserialized connection gets
		/// string.Empty. localFileName is not serialized either.
		/// </summary>
		private string localconnectionString=string.Empty;
		private bool local = false;
		private string localFileName="";
		private Thread dataLoadingThread=null;

		public OlapConnection(string connectionString):base(connectionString)
		{			
			cubes = new Hashtable();
			// Constructing an instance blocks on the progress dialog and the catalog query. The
			// deserialization constructor does not call Initialize and uses the saved cubes as
			// they are.
			Initialize();
		}
		//Saves the Olap Cube as a local MSOlap Cube
		public void SaveLocal()
		{
			try
			{
				// The string is built from fixed parts, so every call produces the same one.
				// Opening the ADODB connection with it and then closing it is the whole operation.
				// localconnectionString keeps the value even when opening fails, and errors are
				// published rather than thrown.
				localconnectionString="Provider=MSOLAP;Location=c:\\LocalSalesCube.cub;";
				localconnectionString+="Source_DSN=\"Provider=MSOLAP; DataSource=LocalHost; Initial Catalog = Northwind_DSS\"";
				localconnectionString+="CreateCube= CREATE CUBE LocalSales(DIMENSION Time Type TIME, LEVEL Year TYPE YEAR,LEVEL Quarter TYPE QUARTER, LEVEL Month Type Month,DIMENSION Product,LEVEL [All Products] type All, LEVEL [Product Name],MEASURE [Quantity] Function SUM);";
				localconnectionString+="InsertInto=INSERT INTO LocalSales (Time.Year, Time.Quarter, Time.Month, Product.[Product Name], Measures.Quantity)";
				localconnectionString+=" SELECT Sales.[time:year], Sales.[time:Quarter],Sales.[time:Month], Sales.[product:product name], Sales.[measures:line item quantity]";
				localconnectionString+=" From Sales";
				string userID="";
				string password="";
				int options=0;										
				
				ADODB.ConnectionClass cnn = new ADODB.ConnectionClass();					
				cnn.ConnectionString = localconnectionString;
				cnn.Open(localconnectionString, userID, password, options); // open a connection
				cnn.Close();
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);
			}
		}
        
		public void Refresh()
		{
			// Runs on the caller's thread with no dialog. The catalog name replaces name. Cubes no
			// longer present in the catalog stay in the table.
			try
			{
				ADOMD.CatalogClass cat = new ADOMD.CatalogClass();
				cat.let_ActiveConnection(connectionString);
				this.name = cat.Name;
				string cubename;
				Cube cub;
				foreach(ADOMD.CubeDef cubedef in cat.CubeDefs)
				{
					cubename = cubedef.Name;
					// The Hashtable indexer returns null for a missing key, which separates known
					// cubes from new ones.
					if(this.cubes[cubename]!=null)
					{
						cub = this.cubes[cubename] as Cube;
						// RefreshCube rebuilds dimensions at once, so known cubes are reloaded
						// eagerly here while newly found ones stay lazy.
						cub.RefreshCube(cubedef);
					}
					else
					{
						cubes[cubename]=new Cube(cubename,connectionString);
					}
				}
			
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);			
			}
		}

		public void EditConnectionString()
		{
			MSDASC.DataLinks dl = new MSDASC.DataLinksClass ();
			ADODB_Connection conn = new ADODB.ConnectionClass () ;
			conn.ConnectionString = this.connectionString ;
			object connObj = conn ;
			// PromptEdit starts from the current string and returns true only when the user
			// confirms.
			if (dl.PromptEdit (ref connObj)) 
			{
				// The test is a case-sensitive substring match on the provider name. When it
				// fails, an error box is shown and connectionString is left as it was.
				if(conn.Provider.IndexOf("MSOLAP")==-1)
				{
					conn = null;
					System.Windows.Forms.MessageBox.Show("This Version only supports MSOLAP providers","Observer",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				// Only the string changes. Name and cubes keep their old values until Refresh uses
				// the new string.
				this.connectionString = conn.ConnectionString ;
				
			}


		}

		public static OlapConnection NewConnection()
		{
			OlapConnection olapConn = null;
			MSDASC.DataLinksClass dlgC = new MSDASC.DataLinksClass();
						
			ADODB_Connection adodbconn = null;

			// The check below handles PromptNew giving null, in which case the method returns
			// null.
			adodbconn = ( ADODB._Connection )dlgC.PromptNew();
			if(adodbconn!=null)
			{
				
				if(adodbconn.Provider.IndexOf("MSOLAP")==-1)
				{
					adodbconn = null;
					System.Windows.Forms.MessageBox.Show("This Version only supports MSOLAP providers","Observer",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return null;
				}
				// Constructing the connection loads its catalog immediately, with the progress
				// dialog.
				olapConn = new OlapConnection(adodbconn.ConnectionString);				
			}
			return olapConn;
		}
		
		protected override void Initialize()
		{	
			try
			{
				dataLoadingThread = new Thread(new ThreadStart(RetriveData));
				Progress prg = new Progress("Loading Connection Data",this);
				// Cancelling in the dialog raises UINotification, which aborts the worker.
				prg.UINotification+=new ProgressNotificationEventHandeler(dlg_UINotification);
				dataLoadingThread.Start();
				prg.ShowDialog();	
				// Join has no timeout, so after the dialog closes the caller waits as long as the
				// worker runs.
				dataLoadingThread.Join();		
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);						
			}
		}

		protected void FireProgressEvent(string msg,int prct)
		{
			ProgressMessageEventArgs args = new ProgressMessageEventArgs(msg,prct);
			if(Progress!=null)
			{	
				Progress(this,args);
			}
		}

		protected void FireFinishedEvent()
		{
			ProgressMessageEventArgs args = new ProgressMessageEventArgs(true);
			if(Progress!=null)
			{	
				Progress(this,args);
			}
		}

		protected void RetriveData()
		{
			try
			{
				ADOMD.CatalogClass cat = new ADOMD.CatalogClass();
				cat.let_ActiveConnection(connectionString);
				name = cat.Name;
				FireProgressEvent("Loading :" +name,0);
				// The percentage is taken after incrementing. With 4 cubes it reports 25, 50, 75
				// and 100. With 0 cubes the loop never divides.
				int count = cat.CubeDefs.Count;
				int cubecount = 0;
				string cubename;
				foreach(ADOMD.CubeDef cubedef in cat.CubeDefs)
				{	
					cubename = cubedef.Name;
					// Cube's constructor does not load, so this loop reads only cube names; an
					// existing entry with the same name is replaced.
					cubes[cubename]=new Cube(cubename,connectionString);					
					cubecount++;
					FireProgressEvent("Loading :" + name + "," + cubename,(cubecount*100)/count);				
				}
				FireFinishedEvent();
				// Reached only when every step succeeds; otherwise the exception is published and
				// initialized stays false.
				this.initialized = true;
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);			
			}
		}

		private void dlg_UINotification(object sender,ProgressNotificationEventArgs args)
		{
			if(this.dataLoadingThread!=null)
			{
				// Abort raises ThreadAbortException in RetriveData, whose catch publishes it
				// before the thread ends.
				this.dataLoadingThread.Abort();
			}
		}


		//ReadOnly
		public Hashtable Cubes
		{
			get{return this.cubes;}
		}
		//Readonly
		public string ConnectionString
		{
			get{return connectionString;}
		}	
		public string LocalConnectionString
		{
			get{return localconnectionString;}
			set{localconnectionString=value;}
		}
		public bool Local
		{
			get{return local;}
			set{local=value;}
		}
		//Readonly
		public string Name
		{
			get{return name;}		
		}
		public string LocalFileName
		{
			get{return localFileName;}
			set{localFileName=value;}
		}






		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private OlapConnection(SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info,context)
		{
			try
			{
				// Read failures are published and not rethrown, so fields not yet read stay null
				// or false.
				this.name= info.GetString(NAMESTR);
				this.local = info.GetBoolean(LOCAL);				
				this.cubes = info.GetValue(CUBESTR,typeof(Hashtable)) as Hashtable;				
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);
			}
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base writes the encrypted connection string and the initialized flag before the
			// keys added here.
			base.GetObjectData(info,context);
			info.AddValue(NAMESTR,this.name);
			info.AddValue(LOCAL,local);
			info.AddValue(CUBESTR,this.cubes);
		}


		public event ProgressMessageEventHandeler Progress;
	}
}

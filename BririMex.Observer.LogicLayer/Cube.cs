/*
 * Holds the dimension tree of one named OLAP cube and loads it lazily from the catalog behind its
 * connection string. Reading Dimensions before initialization calls Initialize, which runs
 * RetriveData on a worker thread while a modal Progress dialog shows the Progress events it
 * raises; cancelling the dialog aborts that thread. RetriveData finds the cube by name and wraps
 * each ADOMD dimension in a Dimension, which in turn wraps hierarchies, levels and members. It
 * sets initialized only on success. RefreshCube rebuilds the same tree synchronously from a
 * supplied CubeDef. Name, views and dimensions are serialized alongside the base's connection
 * data.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Threading;
using ADOMD;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using BririMex.UI.Controls;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public class Cube:LazyInitialize,System.Runtime.Serialization.ISerializable,IProgressUI
	{
		private const string CUBENAME="Name";
		private const string VIEWS="Views";
		private const string DIMENSIONS="Dimensions";

		/// <summary>
		/// Null until loaded, and set back to null when loading fails, so Dimensions can return
		/// null.
		/// </summary>
		private ArrayList dimensions;
		private Hashtable views;
		private string name;
		private bool isLocal;
		private Thread dataLoadingThread=null;
		
		public Cube(string name,string connectionString):base(connectionString)
		{
			views = new Hashtable();
			this.name = name;
		}		
	
		protected override void Initialize()
		{
			try
			{
				
				dataLoadingThread = new Thread(new ThreadStart(RetriveData));
				Progress prg = new Progress("Loading " + name + " Data",this);
				prg.UINotification+=new ProgressNotificationEventHandeler(dlg_UINotification);
				dataLoadingThread.Start();
				prg.ShowDialog();
				// The dialog is modal, so this line runs only after it closes; a worker still
				// running then gets 1000 ms to end before it is aborted.
				if(!dataLoadingThread.Join(1000))
				{
					dataLoadingThread.Abort();				
				}
			}
			catch(Exception ex)
			{
				ExceptionManager.Publish(ex);			
			}
		}

		/// <summary>
		/// Called from RetriveData on the worker thread, so Progress handlers run on that thread
		/// rather than on the UI thread.
		/// </summary>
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
				ADOMD.CubeDef thiscube=null;
				ADOMD.CatalogClass cat = new ADOMD.CatalogClass();
				cat.let_ActiveConnection(connectionString);
				FireProgressEvent("Loading :",0);
				// CompareTo is case-sensitive and culture-sensitive. The loop does not stop at a
				// match, so if several CubeDefs had the same name the last one would be kept.
				foreach(ADOMD.CubeDef cub in cat.CubeDefs)
				{
					if(name.CompareTo(cub.Name)==0)
					{thiscube=cub;}
				}

				if(thiscube==null)
				{throw new Exception("Cube:" + name + " could not be located");}
				this.dimensions = new ArrayList();
				int count = thiscube.Dimensions.Count;
				int dimcount = 0;
				foreach(ADOMD.Dimension dim1 in thiscube.Dimensions)
				{
					// The percentage is taken before the count is increased and uses integer
					// division. With 4 dimensions it reports 0, 25, 50 and 75, and the finished
					// event follows. With 0 dimensions the loop never divides.
					FireProgressEvent("Loading :" + dim1.Name,(dimcount*100)/count);
					dimensions.Add(new Dimension(dim1));
					dimcount++;
				}		
				FireFinishedEvent();
				// Any exception skips this line, leaving initialized false so that the next
				// Dimensions read tries the load again.
				this.initialized = true;
			}
			catch(Exception ex)
			{
				this.dimensions=null;
				ExceptionManager.Publish(ex);			
			}
		}
		/// <summary>
		/// Runs on the caller's thread with no dialog, and replaces name and dimensions; views and
		/// the initialized flag are left unchanged.
		/// </summary>
		public void RefreshCube(ADOMD.CubeDef cubedef)
		{
			this.name = cubedef.Name;
			this.dimensions = new ArrayList();
			foreach(ADOMD.Dimension dim in cubedef.Dimensions)
			{
				this.dimensions.Add(new Dimension(dim));
			}
		}

		public string GetCreateScript()
		{
			string str="CREATE CUBE " + name + "( ";
			foreach(object dim in dimensions)
			{
				
			}
			str = str + "); ";
			return str;
		}

		public string GetInsertScript()
		{
			string str="INSERT INTO " + name + "( ";
			foreach(object dim in dimensions)
			{
					
			}
			str = str + "); ";
			return str;
		}

		//Readonly
		public ArrayList Dimensions
		{
			get{
				// The first read blocks the caller on the progress dialog and the catalog query.
				if(!this.IsInitalized()){Initialize();}
				return this.dimensions;}
		}
        
		//Readonly
		public Hashtable Views
		{
			get{return this.views;}
		}
		//Readonly
		public string Name
		{
			get{return this.name;}
		}
		public bool IsLocal
		{
			get{return isLocal;}
			set{isLocal = value;}
		}

		public void Refresh()
		{
			// Clears only the flag; the data is reloaded on the next Dimensions read.
			this.initialized = false;
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		private Cube(SerializationInfo info, StreamingContext context):base(info,context)
		{
			this.name = info.GetString(CUBENAME);
			this.views = (Hashtable)info.GetValue(VIEWS,typeof(Hashtable));
			this.dimensions = info.GetValue(DIMENSIONS,typeof(ArrayList)) as  ArrayList ;				
		}

		/// <summary>
		/// ISerialize method
		/// </summary>
		public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base writes the encrypted connection string and the initialized flag into the
			// same SerializationInfo first.
			base.GetObjectData(info,context);
			info.AddValue(CUBENAME,this.name);
			info.AddValue(VIEWS,this.views);
			info.AddValue(DIMENSIONS,this.dimensions);
		}
		

		public event ProgressMessageEventHandeler Progress;

		private void dlg_UINotification(object sender,ProgressNotificationEventArgs args)
		{
			// Abort raises ThreadAbortException inside RetriveData, whose catch sets dimensions to
			// null and publishes it before the thread ends.
			if(dataLoadingThread!=null)
			{
				dataLoadingThread.Abort();
			}
		}
	}
}

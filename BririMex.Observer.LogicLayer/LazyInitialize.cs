/*
 * Base for objects whose data is loaded on demand over a connection string. Derived classes
 * implement Initialize and set initialized once loading succeeds, and callers test IsInitalized
 * first. The connection string is encrypted through Encryption when serialized and decrypted when
 * restored, along with the flag.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using ADOMD;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using MSDASC;
using ADODB;
using BririMex.Utilities;

namespace BririMex.Observer.LogicLayer
{
	[Serializable]
	public abstract class LazyInitialize:System.Runtime.Serialization.ISerializable
	{
		private const string CONNSTR="ConnectionString";
		private const string INITSTR="Initialized";
		protected string connectionString;
		protected bool initialized;
		protected abstract void Initialize();

		public LazyInitialize(string connectionString)
		{
			this.connectionString = connectionString;
			initialized=false;
		}

		public bool IsInitalized()
		{
			return initialized;
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		public LazyInitialize(SerializationInfo info, StreamingContext context)
		{
			try
			{
				// Failures are published and swallowed. Fields not yet read keep their defaults:
				// for example, a failed Decrypt leaves connectionString null and initialized
				// false.
				connectionString = Encryption.Decrypt(info.GetString(CONNSTR));
				initialized = info.GetBoolean(INITSTR);				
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
			// Derived classes call this first from their own GetObjectData, so their key names
			// must differ from these two.
			info.AddValue(CONNSTR,Encryption.Encrypt(connectionString));
			info.AddValue(INITSTR,initialized);
		}



	}
}

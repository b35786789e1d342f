// Stands in for ADODB, the data access library: only the connection that carries a connection string.
using System;
using System.Data.Common;
using System.IO;

namespace ADODB
{
	public interface _Connection
	{
		string ConnectionString
		{
			get;
			set;
		}

		string Provider
		{
			get;
		}

		void Open(string ConnectionString, string UserID, string Password, int Options);
	}

	/// <summary>
	/// A connection string holder; Open only checks that the OLAP server file can be reached.
	/// </summary>
	public class ConnectionClass : _Connection
	{
		private string connectionString = string.Empty;

		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				connectionString = value;
			}
		}

		/// <summary>
		/// The Provider= part of the connection string, empty if it has none.
		/// </summary>
		public string Provider
		{
			get
			{
				return Part(connectionString, "Provider");
			}
		}

		/// <summary>
		/// Takes the given string (when not empty) and throws unless its provider is MSOLAP and its
		/// Data Source names an existing server file.
		/// </summary>
		public void Open(string ConnectionString, string UserID, string Password, int Options)
		{
			if (ConnectionString != null && ConnectionString.Length > 0)
			{
				connectionString = ConnectionString;
			}
			if (Provider.IndexOf("MSOLAP") == -1)
			{
				throw new InvalidOperationException("Only MSOLAP providers can be opened, not '" + Provider + "'.");
			}
			string file = Part(connectionString, "Data Source");
			if (!File.Exists(file))
			{
				throw new FileNotFoundException("The OLAP server file '" + file + "' does not exist.", file);
			}
		}

		/// <summary>
		/// Holds no server resource, so there is nothing to release.
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// The value of one keyword of a connection string, empty if it has none.
		/// </summary>
		internal static string Part(string connectionString, string keyword)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object value;
			if (builder.TryGetValue(keyword, out value))
			{
				return Convert.ToString(value);
			}
			return string.Empty;
		}
	}
}

using System;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;
namespace BririMex.WebServices
{
	public class Manager
	{
		/// <summary>
		/// The service login, from the appSettings of the program that hosts the service; null
		/// where that program sets none.
		/// </summary>
		public static string LoginID { get { return ConfigurationManager.AppSettings["BririMex.WebServices.LoginID"]; } }
		public static string Password { get { return ConfigurationManager.AppSettings["BririMex.WebServices.Password"]; } }
		
		
		/// <summary>
		/// Serializes to XML first, then encrypts; DecRequest must undo these in reverse order with
		/// the same Request shape.
		/// </summary>
		public static string EncRequest(Request req)
		{
			StringWriter sw = new StringWriter();
			XmlSerializer xs = new XmlSerializer(typeof(Request));
			xs.Serialize(sw, req);
			return BririMex.Utilities.Encryption.Encrypt(sw.ToString());
		}
		public static Request DecRequest(string str)
		{
			StringReader sr = new StringReader(BririMex.Utilities.Encryption.Decrypt(str));
			XmlSerializer xs = new XmlSerializer(typeof(Request));
			return (xs.Deserialize(sr) as Request);
		}

		public static string EncResponse(Response req)
		{
			StringWriter sw = new StringWriter();
			XmlSerializer xs = new XmlSerializer(typeof(Response));
			xs.Serialize(sw, req);
			return BririMex.Utilities.Encryption.Encrypt(sw.ToString());
		}
		public static Response DecResponse(string str)
		{
			StringReader sr = new StringReader(BririMex.Utilities.Encryption.Decrypt(str));
			XmlSerializer xs = new XmlSerializer(typeof(Response));
			return (xs.Deserialize(sr) as Response);
		}

		/// <summary>
		/// Ordinal, case-sensitive match on both fields; a null LoginID or Password in the request
		/// yields false, also where no login is set, while a null request throws.
		/// </summary>
		public static bool Login(Request req)
		{
			return 
				req.LoginID != null && req.Password != null
				&&
				string.Equals(req.LoginID, LoginID) 
				&&
				string.Equals(req.Password, Password);
		}		
	}

	public enum EResponseCode
	{
		SuccessOK,
		InvalidLogin,
		RequestFailuer
	}
}

using System;
using System.IO;
using System.Xml.Serialization;
namespace BririMex.WebServices
{
	public class Manager
	{
		public const string LoginID = "ServiceUser";
		public const string Password = "PASSWORD_PLACEHOLDER";
		
		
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
		/// yields false, while a null request throws.
		/// </summary>
		public static bool Login(Request req)
		{
			return 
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

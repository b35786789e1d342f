using System;

namespace BririMex.WebServices
{
	/// <summary>
	/// A web-service request carrying the service login; Manager serializes it to XML and
	/// encrypts it.
	/// </summary>
	public class Request
	{
		public string LoginID;
		public string Password;
	}
}

using System;

namespace BririMex.WebServices
{
	/// <summary>
	/// A web-service response telling how the request went; Manager serializes it to XML and
	/// encrypts it.
	/// </summary>
	public class Response
	{
		public EResponseCode ResponseCode;
	}
}

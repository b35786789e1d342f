using System;
using BririMex.WebServices;

namespace BririMex.Examples
{
	/// <summary>
	/// Sends a login request through the web-services library and answers it as the service
	/// would: the request and the response cross the wire encrypted.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			Request request = new Request();
			request.LoginID = Manager.LoginID;
			request.Password = args.Length > 0 ? args[0] : Manager.Password;
			string wire = Manager.EncRequest(request);
			Console.WriteLine("Request on the wire: " + wire);

			Response response = new Response();
			response.ResponseCode = Manager.Login(Manager.DecRequest(wire)) ? EResponseCode.SuccessOK : EResponseCode.InvalidLogin;
			Console.WriteLine("Response: " + Manager.DecResponse(Manager.EncResponse(response)).ResponseCode);
		}
	}
}

/*
 * xUnit tests for Manager: a Request and a Response must round-trip through their Enc/Dec string
 * forms without the password showing in the encoded text, and Login must accept one credential
 * pair and refuse a changed password.
 */
using BririMex.WebServices;
using Xunit;

namespace BririMex.Tests
{
	public class WebServicesTests
	{
		[Fact]
		public void RequestAndResponseSurviveTheWire()
		{
			Request request = new Request();
			request.LoginID = "user";
			request.Password = "secret";
			string wire = Manager.EncRequest(request);
			// The encoded string must not carry the password as plain text.
			Assert.DoesNotContain("secret", wire);
			Request back = Manager.DecRequest(wire);
			Assert.Equal("user", back.LoginID);
			Assert.Equal("secret", back.Password);

			Response response = new Response();
			response.ResponseCode = EResponseCode.RequestFailuer;
			// Encoding then decoding must keep the response code.
			Assert.Equal(EResponseCode.RequestFailuer, Manager.DecResponse(Manager.EncResponse(response)).ResponseCode);
		}

		[Fact]
		public void LoginAcceptsTheServiceLoginOfTheHostsSettingsOnly()
		{
			Request request = new Request();
			request.LoginID = "TestUser";
			request.Password = "TestPassword";
			Assert.True(Manager.Login(request));
			// Appending one character to the password must make Login fail.
			request.Password = "TestPasswordx";
			Assert.False(Manager.Login(request));
		}
	}
}

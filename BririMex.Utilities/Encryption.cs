using System;
using System.Security.Cryptography;
using System.Text;

namespace BririMex.Utilities
{
	/// <summary>
	/// Symmetric encryption of text, for saved connection strings, view data and web-service
	/// messages. The result is Base64 text; Decrypt(Encrypt(s)) gives s back, and null stays null.
	/// </summary>
	public class Encryption
	{
		private static readonly byte[] Key = Encoding.ASCII.GetBytes("BririMex.Observer.Encryption.Key");
		private static readonly byte[] IV = Encoding.ASCII.GetBytes("BririMex.Vector.");

		public static string Encrypt(string text)
		{
			if (text == null) return null;
			byte[] data = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(Transform(data, true));
		}

		public static string Decrypt(string text)
		{
			if (text == null) return null;
			byte[] data = Transform(Convert.FromBase64String(text), false);
			return Encoding.UTF8.GetString(data);
		}

		private static byte[] Transform(byte[] data, bool encrypt)
		{
			using (Rijndael alg = Rijndael.Create())
			{
				ICryptoTransform transform = encrypt ? alg.CreateEncryptor(Key, IV) : alg.CreateDecryptor(Key, IV);
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}

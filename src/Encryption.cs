using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The game's IEncryption: hex MD5 of a string joined with a variable value, and AES-CBC with a key
/// derived from a string.
/// </summary>
public class Encryption : IEncryption
{
	public string GetMD5(string str, string variableValue)
	{
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(str + variableValue))).ToLowerInvariant();
	}

	public string EncryptData(string Message, string key)
	{
		using (Aes aes = CreateAes(key))
			return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(Message), aes.IV));
	}

	public string DecryptData(string Message, string key)
	{
		using (Aes aes = CreateAes(key))
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(Message), aes.IV));
	}

	private static Aes CreateAes(string key)
	{
		Aes aes = Aes.Create();
		aes.Key = MD5.HashData(Encoding.UTF8.GetBytes(key));
		aes.IV = new byte[16];
		return aes;
	}
}

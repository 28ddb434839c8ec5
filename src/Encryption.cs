using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The game's IEncryption: hex MD5 of a string joined with a variable value. Nothing encrypts data.
/// </summary>
public class Encryption : IEncryption
{
	public string GetMD5(string str, string variableValue)
	{
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(str + variableValue))).ToLowerInvariant();
	}

	public string EncryptData(string Message, string key)
	{
		throw new NotSupportedException();
	}

	public string DecryptData(string Message, string key)
	{
		throw new NotSupportedException();
	}
}

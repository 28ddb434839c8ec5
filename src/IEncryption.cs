/*
 * Builds an MD5 string from a string and a variable value, and encrypts or decrypts strings with a
 * key.
 */
using System.Security.Cryptography;

internal interface IEncryption
{
	string GetMD5(string str, string variableValue);
	string EncryptData(string Message, string key);
	string DecryptData(string Message, string key);
}

/*
 * Encrypts and decrypts strings with Triple DES in ECB mode and PKCS7 padding: text goes in as
 * UTF-16 bytes, and the ciphertext travels as Base64. Both directions build their cipher from the
 * key string through CreateDES and dispose of it afterwards.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class TripleDES
{
	public static string EncryptUnicode(string inText, string inKey)
	{
		using (System.Security.Cryptography.TripleDES des = CreateDES(inKey))
		{
			byte[] bytes = Encoding.Unicode.GetBytes(inText);
			// For example, "AB" is 4 bytes, padded to one 8-byte block, which is 12 Base64
			// characters.
			return Convert.ToBase64String(des.EncryptEcb(bytes, PaddingMode.PKCS7));
		}
	}

	public static string DecryptUnicode(string inText, string inKey)
	{
		using (System.Security.Cryptography.TripleDES des = CreateDES(inKey))
		{
			byte[] bytes = Convert.FromBase64String(inText);
			return Encoding.Unicode.GetString(des.DecryptEcb(bytes, PaddingMode.PKCS7));
		}
	}

	private static System.Security.Cryptography.TripleDES CreateDES(string inKey)
	{
		System.Security.Cryptography.TripleDES des = System.Security.Cryptography.TripleDES.Create();
		// Two-key 3DES from the MD5 of the key, written out as K1 K2 K1.
		byte[] hash = MD5.HashData(Encoding.Unicode.GetBytes(inKey));
		byte[] key = new byte[24];
		Array.Copy(hash, 0, key, 0, 16);
		// The first 8 hash bytes fill key bytes 16 to 23 again.
		Array.Copy(hash, 0, key, 16, 8);
		des.Key = key;
		return des;
	}
}

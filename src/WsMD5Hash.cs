using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// Computes an MD5 Hash and can be used to validate cached thingies.
/// </summary>
public class WsMD5Hash
{
    /// <summary>
    /// Gets the MD5 hash of the provided string input.
    /// </summary>
    /// <param name="input">The string you want to get the hash of.</param>
    /// <returns>The MD5 hashed string.</returns>
    public static string GetMd5Hash(string input)
    {
        // Create a new instance of the MD5 object.
        MD5 md5Hasher = MD5.Create();

        // Convert the input string to a byte array and compute the hash.
        byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));

        // Create a new Stringbuilder to collect the bytes
        // and create a string.
        StringBuilder sBuilder = new StringBuilder();

        // Loop through each byte of the hashed data 
        // and format each one as a hexadecimal string.
        for (int i = 0; i < data.Length; i++)
        {
            // "x2" writes two lowercase hex digits per byte, so the 16-byte hash becomes 32
            // characters, and 0x0A becomes "0a".
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string.
        return sBuilder.ToString();
    }
}

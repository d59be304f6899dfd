/*
 * Tests whether a string looks like an email address: it must be non-null and at most 254
 * characters, with dot-separated local-part words, an @, hyphen-inner domain labels and a final
 * label of two or more letters.
 */
using System;
using System.Text.RegularExpressions;

public static class UtStringExtensions
{
	private static readonly Regex mEmailPattern = new Regex(@"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?(\.[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?)*\.[A-Za-z]{2,}$");

	public static bool IsValidEmail(this string s)
	{
		return s != null && s.Length <= 254 && mEmailPattern.IsMatch(s);
	}
}

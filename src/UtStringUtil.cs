using System;
using System.Globalization;

public static class UtStringUtil
{
	// The number in the text, or inDefault when it does not parse as T.
	public static T ParseForNumber<T>(string inText, T inDefault)
	{
		if (string.IsNullOrEmpty(inText))
			return inDefault;
		try
		{
			return (T)Convert.ChangeType(inText.Trim(), typeof(T), CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			return inDefault;
		}
	}
}

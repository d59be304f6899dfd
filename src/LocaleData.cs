using System;

// There is no string table (LocaleString shows its default text), so there is nothing to clear.
public class LocaleData
{
	public static void Destroy() { }
}

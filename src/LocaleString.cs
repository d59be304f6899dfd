using System;

// There is no string table: the default text is the text shown.
[Serializable]
public class LocaleString
{
	public int _ID;
	public string _Text;

	public LocaleString(string inDefaultText)
	{
		_Text = inDefaultText;
	}

	public string GetLocalizedString()
	{
		return _Text;
	}
}

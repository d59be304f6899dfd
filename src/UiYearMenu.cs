/*
 * Year drop-down holding a year count and localized placeholder text.
 */
using UnityEngine;

public class UiYearMenu : KAUIDropDown
{
	public int _NumOfYears = 20;

	public LocaleString _DefaultText = new LocaleString("Year");

	public UiYearMenu()
	{
	}
}

/*
 * A KAUI page whose two public fields are static, so every instance shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiChildSelection : KAUI
{
	public static bool _IsChildSelectedFirstTime;
	public static KAWidget mCurrentChildButtonWidget;
}

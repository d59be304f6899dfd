using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUiCreditsScroll : KAUIMenu
{
	public GameObject _MessageObject;
}

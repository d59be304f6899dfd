// Stand-in for the NGUI UI toolkit: a nine-sliced sprite (drawn like UISprite here).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISlicedSprite : UISprite
{
}

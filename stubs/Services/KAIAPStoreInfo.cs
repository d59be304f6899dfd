// Stand-in for the store's in-app billing: a product as the store lists it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAIAPStoreInfo
{
}

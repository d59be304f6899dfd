// Stand-in for the store's in-app billing: a completed purchase.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAStoreTransaction
{
	public string _ProductIdentifier;
}

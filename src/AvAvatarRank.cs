/*
 * Holds a gauntlet object and an int minimum rank, with no behaviour of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvAvatarRank : MonoBehaviour
{
	public GameObject _Gauntlet;
	public int _MinGauntletRank;
}

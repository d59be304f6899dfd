/*
 * Plain data holder with two public string fields and no behavior.
 */
using UnityEngine;




public class GameDataUserData
{
	public string Name;
	public string Item;
}

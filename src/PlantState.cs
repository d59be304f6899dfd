/*
 * Plant state enum; NONE is explicitly zero, so it is the default value.
 */
using UnityEngine;

public enum PlantState
{
	NONE = 0,
	GROW,
	BLOOM,
	IDLE,
}

/*
 * Enums for a character's state and its flight stage; unknown is zero, the default.
 */
using UnityEngine;

public enum Character_State
{
    unknown,
    idle,
    move,
    action,
    sleep,
    petting,
    attached,
}

public enum Character_FlyStage
{
	jump,
	flutter,
	fly,
	landing
}

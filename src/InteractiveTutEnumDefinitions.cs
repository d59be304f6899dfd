/// <summary>
/// 
/// Enumeration list for all UI Interactive actions that can take place during an interactive step or sub-step
/// 
/// </summary>
[System.SerializableAttribute]
/// <summary>
/// Enumerates the list of actions that can be done on UI Game Objects via an interactive tutorial .xml script step or sub-step
/// </summary>
public enum InteractiveTutActions
{
/// <summary>
/// Tutorial scripts name these values as text, so renaming one breaks any script that uses the old
/// name.
/// </summary>
NONE,
FLASH,
SHOW,
ENABLE,
DISABLE,
VISIBLE,
INVISIBLE,
STOP_FLASH,
BLINK_ON,
BLINK_OFF,
/// <summary>
/// The _ALL_ITEMS actions apply to every item of the target rather than to a single one.
/// </summary>
ENABLE_ALL_ITEMS,
DISABLE_ALL_ITEMS,
SHOW_ALL_ITEMS,
HIDE_ALL_ITEMS,
}

/// <summary>
/// 
/// Enumeration list for all Player-related actions that can take place during an interactive step or sub-step
/// 
/// </summary>
[System.SerializableAttribute]
/// <summary>
/// Enumerates the list of actions that can be done on Player (pet)-related components via an interactive tutorial .xml script step or sub-step
/// </summary>
public enum InteractiveTutPlayerActions
{
/// <summary>
/// NONE comes first, so an unset field means no action is taken.
/// </summary>
NONE,
ENABLE,
DISABLE,
VISIBLE,
INVISIBLE,
/// <summary>
/// These switch control of the pet on or off, apart from its visibility.
/// </summary>
ENABLE_CONTROL,
DISABLE_CONTROL
}

/// <summary>
/// 
/// Enumeration list for all Game Object swap actions that can take place during an interactive step or sub-step
/// 
/// </summary>
[System.SerializableAttribute]
/// <summary>
/// Enumerates the list of actions that can be done on non-Player and non-UI (random) Game Object-related components via an interactive tutorial .xml script step or sub-step
/// </summary>
public enum InteractiveTutGameObjectActions
{
/// <summary>
/// Used for objects that belong to neither the player nor the UI.
/// </summary>
NONE,
ENABLE,
DISABLE,
VISIBLE,
INVISIBLE,
START_ANIM,
STOP_ANIM
}

/// <summary>
/// 
/// Reward types that can be given during an interactive step or sub-step
/// 
/// </summary>
[System.SerializableAttribute]
/// <summary>
/// Enumerate the types of rewards that can be given to the child pet after a tutorial action has been completed
/// </summary>
public enum InteractiveTutRewardTypes
{
/// <summary>
/// Game currency is the only reward type that can be given.
/// </summary>
GAME_CURRENCY
}

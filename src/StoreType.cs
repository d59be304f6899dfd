using UnityEngine;

/// <summary>
/// Defines the ways in which the user can access the store
/// </summary>
public enum StoreType
{
	IOS,
	GOOGLE,
	AMAZON,
	VERIZON,
	/// <summary>
	/// COUNT must stay the last member so that it equals the number of store types.
	/// </summary>
	COUNT, // final (automatically set)
}

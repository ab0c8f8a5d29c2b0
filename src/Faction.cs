/*
 * Serializable enumeration of three named values; it holds no logic itself.
 */
using UnityEngine;

[System.Serializable]
public enum Faction {
	
    Red,
	Blue,
	None
}

/*
 * Serializable enumeration of nine named values; it holds no logic itself.
 */
using UnityEngine;

[System.Serializable]
public enum mode{
	
	Red,
	Blue,
	Nuke,
	Mag,
	Res,
	GatherRed,
	GatherBlue,
	KillerBlue,
	KillerRed
}

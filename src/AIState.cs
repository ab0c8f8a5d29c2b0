/*
 * Serializable enumeration of six named values; it holds no logic itself.
 */
using UnityEngine;

[System.Serializable]
public enum AIState {
	
	Wonder,
	Gather,
	Base,
	Attack,
	Flag,
	Nuke
}

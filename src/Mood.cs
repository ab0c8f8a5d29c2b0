/*
 * Serializable enumeration of four named values; it holds no logic itself.
 */
using UnityEngine;

[System.Serializable]
public enum Mood {
	
	Gatherer,
	Optimal,
	Murder,
	Lazy
}

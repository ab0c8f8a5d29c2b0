/*
 * Clicking plays the select sound and sets the static pause flag that PauseSystem acts on.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseButton : MonoBehaviour
{
	public PauseButton()
	{
	}

	public virtual void OnMouseDown()
	{
		GameObject.Find("SoundManager").SendMessage("PlaySelectFX");
		PauseSystem.isPaused = true;
	}

	public virtual void Main()
	{
	}
}

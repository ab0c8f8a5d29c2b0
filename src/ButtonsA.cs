/*
 * Pause-menu button that clears the pause flag on click; when isMenu is set it also loads the
 * title screen.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonsA : MonoBehaviour
{
	public bool isMenu;

	public ButtonsA()
	{
	}

	public virtual void OnMouseDown()
	{
		GameObject.Find("SoundManager").SendMessage("PlaySelectFX");
		if (isMenu)
		{
			Application.LoadLevel("TitleScreen");
			PauseSystem.isPaused = false;
		}
		else
		{
			PauseSystem.isPaused = false;
		}
	}

	public virtual void Main()
	{
	}
}

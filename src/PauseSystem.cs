/*
 * Applies the static isPaused flag every frame. Paused sets timeScale to 0, enables the resume and
 * quit colliders and shows the pause texture; unpaused restores timeScale 1, disables them and
 * shows the button texture.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseSystem : MonoBehaviour
{
	[NonSerialized]
	public static bool isPaused;

	public AudioSource SoundHolder;

	public Texture2D PauseTexture;

	public Texture2D PauseButton;

	public Collider ResumeButton;

	public Collider QuitButton;

	public PauseSystem()
	{
	}

	public virtual void Awake()
	{
		SoundHolder = GameObject.Find("BackRoundMusic").audio;
		// Cleared on each scene load because the static flag outlives scenes.
		isPaused = false;
	}

	public virtual void Update()
	{
		if (isPaused)
		{
			Time.timeScale = 0;
			ResumeButton.collider.enabled = true;
			QuitButton.collider.enabled = true;
			guiTexture.texture = PauseTexture;
		}
		else
		{
			Time.timeScale = 1;
			ResumeButton.collider.enabled = false;
			QuitButton.collider.enabled = false;
			guiTexture.texture = this.PauseButton;
		}
	}

	public virtual void Main()
	{
	}
}

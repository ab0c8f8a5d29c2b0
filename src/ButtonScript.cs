/*
 * Spawn-mode selector: a click plays a sound and stores CurMode as player one's or player two's
 * spawn mode, which CameraSpawner.SpawnThing reads. It then sends a ButtonClicked message carrying
 * this object to its parents.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonScript : MonoBehaviour
{
	public mode CurMode;

	public bool isPlayer2;

	public Texture2D TextureOverRide;

	public ButtonScript()
	{
	}

	public virtual void Awake()
	{
		renderer.material.mainTexture = TextureOverRide;
	}

	public virtual void OnMouseDown()
	{
		GameObject.Find("SoundManager").SendMessage("PlaySelectFX");
		if (!isPlayer2)
		{
			CameraSpawner.SpawnMode = CurMode;
			SendMessageUpwards("ButtonClicked", gameObject);
		}
		else
		{
			CameraSpawner.SpawnModeP2 = CurMode;
			SendMessageUpwards("ButtonClicked", gameObject);
		}
	}

	public virtual void Main()
	{
	}
}

/*
 * Loading screen that plays a sound on arrival and, on a Fire1 press, loads the scene named in the
 * static LoaderString, which GotoScene sets.
 */
using System;
using UnityEngine;

[Serializable]
public class FakeLoading : MonoBehaviour
{
	[NonSerialized]
	public static string LoaderString;

	public bool isEnabled;

	public Texture2D textureReplace;

	public float time;

	public FakeLoading()
	{
	}

	public virtual void Awake()
	{
		GameObject.Find("SoundManager").SendMessage("PlayLoadedFX");
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			Application.LoadLevel(LoaderString);
		}
	}

	public virtual void Main()
	{
	}
}

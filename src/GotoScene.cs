/*
 * Clicking loads levelToLoad either directly or through the LoadingScreen scene, which reads the
 * name from FakeLoading.LoaderString. Only the loading-screen path plays the select sound.
 */
using System;
using UnityEngine;

[Serializable]
public class GotoScene : MonoBehaviour
{
	public string levelToLoad;

	public bool hasLoadingScreen;

	public GotoScene()
	{
		hasLoadingScreen = true;
	}

	public virtual void OnMouseDown()
	{
		if (hasLoadingScreen)
		{
			GameObject.Find("SoundManager").SendMessage("PlaySelectFX");
			FakeLoading.LoaderString = levelToLoad;
			Application.LoadLevel("LoadingScreen");
		}
		else
		{
			Application.LoadLevel(levelToLoad);
		}
	}

	public virtual void Main()
	{
	}
}

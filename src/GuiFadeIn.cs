/*
 * Splash fade: the material starts transparent, and while hold is set its alpha rises by
 * fadeMultiplier per second. At alpha 1, StartHold pauses for one second and negates the rate so
 * it fades back out. Reaching alpha 0 or pressing Fire1 loads levelToLoad.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GuiFadeIn : MonoBehaviour
{
	public float fadeMultiplier;

	public bool hold;

	public string levelToLoad;

	public GuiFadeIn()
	{
	}

	public virtual void Start()
	{
		Color color = renderer.material.color;
		color.a = 0;
		renderer.material.color = color;
	}

	public virtual void Update()
	{
		if (hold)
		{
			float alpha = renderer.material.color.a + Time.deltaTime * fadeMultiplier;
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
			if (!(renderer.material.color.a < 1))
			{
				StartCoroutine_Auto(StartHold());
			}
		}
		// With hold set, alpha is raised earlier in the same frame, so the transparent start does
		// not trigger a load at once.
		if (renderer.material.color.a <= 0 || Input.GetButtonDown("Fire1"))
		{
			LoadLevel();
		}
	}

	public virtual IEnumerator StartHold()
	{
		hold = false;
		yield return new WaitForSeconds(1);
		hold = true;
		fadeMultiplier *= -1;
	}

	public virtual void LoadLevel()
	{
		Application.LoadLevel(levelToLoad);
	}

	public virtual void Main()
	{
	}
}

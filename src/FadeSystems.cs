/*
 * Pulses alpha on a GUITexture or on this renderer's material: PingPong sweeps 0 to 1 and back
 * over scaled time, shifted by extra. For example, speed 0.5 and extra 0.2 give 0.2 to 1.2 every
 * four seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeSystems : MonoBehaviour
{
	public float speed;

	public float extra;

	public bool isGUI;

	public FadeSystems()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (isGUI)
		{
			float alpha = Mathf.PingPong(Time.time * speed, 1) + extra;
			Color color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
		}
		else
		{
			float alpha = Mathf.PingPong(Time.time * speed, 1) + extra;
			Color color = renderer.material.color;
			color.a = alpha;
			renderer.material.color = color;
		}
	}

	public virtual void Main()
	{
	}
}

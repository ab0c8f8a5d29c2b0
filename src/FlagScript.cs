/*
 * Short-lived flag that destroys itself killTime seconds after Start and sends FlagPanic with its
 * own transform to any Blue or Red unit entering its trigger. Its child sphere shrinks from full
 * size toward zero over MaxTime and then restarts; with MaxTime 1, the scale is 0.5 halfway
 * through.
 */
using System;
using UnityEngine;

[Serializable]
public class FlagScript : MonoBehaviour
{
	public float MaxTime;

	public float TimeLeft;

	public Transform visualSphere;

	private Vector3 change;

	private float explosionRadius;

	public int killTime;

	public FlagScript()
	{
		killTime = 3;
	}

	public virtual void Start()
	{
		explosionRadius = transform.localScale.z / 2;
		TimeLeft = MaxTime;
		visualSphere = transform.FindChild("VisualSphere");
		Destroy(gameObject, killTime);
	}

	public virtual void Update()
	{
		if (!(TimeLeft > 0))
		{
			TimeLeft = MaxTime;
		}
		TimeLeft -= Time.deltaTime;
		change = Vector3.one;
		change *= TimeLeft * 1 / MaxTime;
		visualSphere.localScale = change;
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.tag == "BlueSide" || col.tag == "RedSide")
		{
			col.gameObject.SendMessage("FlagPanic", transform);
		}
	}

	public virtual void Main()
	{
	}
}

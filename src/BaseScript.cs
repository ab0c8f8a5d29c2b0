/*
 * Spins a home base and keeps its side's resource total in the static HudScript counters, choosing
 * Blue or Red by whether the object is named BlueBase or RedBase. DropOff adds delivered resources
 * and TakeDamage subtracts them, and each briefly changes the spin speed through CycleSpeed. After
 * a hit, CheckEnd declares the other side the winner and returns to the title screen once the
 * total is below zero.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BaseScript : MonoBehaviour
{
	public int storage;

	public int maxStorage;

	public int speed;

	public BaseScript()
	{
		maxStorage = 500;
		speed = 5;
	}

	public virtual void Awake()
	{
		if (GameObject.Find("GameOverObject"))
		{
			((TextMesh)GameObject.Find("GameOverObject").GetComponent(typeof(TextMesh))).renderer.material.color = Color.white;
		}
	}

	public virtual void Update()
	{
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}

	public virtual void DropOff(int chg)
	{
		StartCoroutine_Auto(CycleSpeed(20));
		if (name == "BlueBase")
		{
			if (HudScript.ResBlue >= maxStorage)
			{
				HudScript.ResBlue = maxStorage;
			}
			else
			{
				// Below the cap the whole amount is added, so one delivery can pass it; for
				// example 490 + 30 gives 520.
				HudScript.ResBlue += chg;
			}
		}
		else if (name == "RedBase")
		{
			if (HudScript.ResRed >= maxStorage)
			{
				HudScript.ResRed = maxStorage;
			}
			else
			{
				HudScript.ResRed += chg;
			}
		}
	}

	public virtual IEnumerator CycleSpeed(int chg)
	{
		speed = chg;
		yield return new WaitForSeconds(2);
		speed = 5;
	}

	public virtual void TakeDamage(int dmg)
	{
		// A damage value of exactly 200 changes nothing.
		if (dmg == 200)
		{
			return;
		}
		if (name == "BlueBase")
		{
			HudScript.ResBlue -= dmg;
			storage = HudScript.ResBlue;
		}
		if (name == "RedBase")
		{
			HudScript.ResRed -= dmg;
			storage = HudScript.ResRed;
		}
		StartCoroutine_Auto(CheckEnd());
		StartCoroutine_Auto(CycleSpeed(1));
	}

	public virtual IEnumerator CheckEnd()
	{
		if (storage <= -1)
		{
			if (name == "BlueBase")
			{
				((TextMesh)GameObject.Find("GameOverObject").GetComponent(typeof(TextMesh))).text = "Red  Wins";
			}
			if (name == "RedBase")
			{
				((TextMesh)GameObject.Find("GameOverObject").GetComponent(typeof(TextMesh))).text = "Blue  Wins";
			}
			yield return new WaitForSeconds(5);
			Application.LoadLevel("TitleScreen");
		}
	}

	public virtual void NukePanic()
	{
	}

	public virtual void FlagPanic()
	{
	}

	public virtual void Main()
	{
	}
}

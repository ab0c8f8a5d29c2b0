/*
 * Turns clicks or touches on the play field into spawned objects. Update sends input to MouseMode
 * or TouchMode, which raycast from this camera and call SpawnThing with player 1 for colliders
 * tagged Finish and player 2 for Player2. SpawnThing picks a prefab from that player's static
 * spawn mode and enforces the global and per-side unit caps kept in HudScript. It charges through
 * CanPay. NewRandom gives other scripts random points inside a box marked by two cubes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CameraSpawner : MonoBehaviour
{
	[NonSerialized]
	public static mode SpawnMode;

	[NonSerialized]
	public static mode SpawnModeP2;

	private bool isTouch;

	public GameObject minCube;

	public GameObject maxCube;

	/// <summary>
	/// Static so that NewRandom needs no instance; the box is valid only after Awake has run.
	/// </summary>
	[NonSerialized]
	private static Vector3 MinVector;

	[NonSerialized]
	private static Vector3 MaxVector;

	public GameObject pRed;

	public GameObject pBlue;

	public GameObject pRes;

	public GameObject pNuke;

	public GameObject pMag;

	public GameObject pRedKiller;

	public GameObject pRedGather;

	public GameObject pBlueKiller;

	public GameObject pBlueGather;

	public int maxUnits;

	public int maxPerSide;

	[NonSerialized]
	public static int UnitsPerSide;

	public bool thingsCost;

	public int unitCost;

	public int nukeCost;

	public int flagCost;

	public int killerCost;

	public int gatherCost;

	public bool isDisabled;

	public CameraSpawner()
	{
		maxUnits = 100;
		maxPerSide = 20;
		unitCost = 20;
		nukeCost = 150;
		flagCost = 50;
		killerCost = 50;
		gatherCost = 10;
	}

	public virtual void Awake()
	{
		UnitsPerSide = maxPerSide;
		print(UnitsPerSide);
		// A device reporting multi-touch uses TouchMode only, so mouse clicks are not read on it.
		if (Input.multiTouchEnabled)
		{
			isTouch = true;
		}
		MinVector = minCube.transform.position;
		MaxVector = maxCube.transform.position;
		// Player one starts each scene in Blue mode, while SpawnModeP2 keeps whatever value it
		// last held.
		SpawnMode = mode.Blue;
		// With costs off every price is zero, so CanPay passes whenever the paying side's
		// resources are not negative.
		if (!thingsCost)
		{
			unitCost = 0;
			nukeCost = 0;
			flagCost = 0;
			killerCost = 0;
			gatherCost = 0;
		}
		else
		{
			StartCoroutine_Auto(SetSources());
		}
	}

	public virtual IEnumerator SetSources()
	{
		// One second after Awake both sides are set to 50, overwriting whatever the counters held.
		yield return new WaitForSeconds(1);
		HudScript.ResRed = 50;
		HudScript.ResBlue = 50;
	}

	public virtual void Update()
	{
		// Pausing only zeroes timeScale, and Update still runs each frame, so this check is what
		// stops spawning while paused.
		if (isDisabled || PauseSystem.isPaused)
		{
			return;
		}
		if (isTouch)
		{
			TouchMode();
		}
		else
		{
			MouseMode();
		}
	}

	public virtual void MouseMode()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			RaycastHit hitInfo = default(RaycastHit);
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hitInfo))
			{
				if (hitInfo.collider.tag == "Finish")
				{
					SpawnThing(hitInfo.point, 1);
				}
				else if (hitInfo.collider.tag == "Player2")
				{
					SpawnThing(hitInfo.point, 2);
				}
			}
		}
	}

	public virtual void TouchMode()
	{
		RaycastHit hitInfo = default(RaycastHit);
		// Every touch that began this frame is handled, so several taps in one frame can spawn
		// several objects.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hitInfo))
				{
					if (hitInfo.collider.tag == "Finish")
					{
						SpawnThing(hitInfo.point, 1);
					}
					else if (hitInfo.collider.tag == "Player2")
					{
						SpawnThing(hitInfo.point, 2);
					}
				}
			}
		}
	}

	public virtual void SpawnThing(Vector3 pos, int player)
	{
		GameObject spawned = null;
		mode playerMode = default(mode);
		if (player == 1)
		{
			playerMode = SpawnMode;
		}
		else if (player == 2)
		{
			playerMode = SpawnModeP2;
		}
		// Spawns sit at height 6 whatever point was hit.
		pos.y = 6;
		Quaternion rotation = Quaternion.Euler(0, 0, 0);
		// Unit modes check the global cap, then the side cap, then cost, so a click refused for
		// being full charges nothing. For example, with URed at 20 and maxPerSide 20 the method
		// returns before CanPay.
		if (playerMode == mode.Red)
		{
			if (HudScript.theUnits >= maxUnits)
			{
				return;
			}
			if (HudScript.URed >= maxPerSide)
			{
				return;
			}
			if (!CanPay(player, unitCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pRed, pos, rotation);
			HudScript.theUnits++;
			HudScript.URed++;
		}
		else if (playerMode == mode.Blue)
		{
			if (HudScript.theUnits >= maxUnits)
			{
				return;
			}
			if (HudScript.UBlue >= maxPerSide)
			{
				return;
			}
			if (!CanPay(player, unitCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pBlue, pos, rotation);
			HudScript.theUnits++;
			HudScript.UBlue++;
		}
		else if (playerMode == mode.Nuke)
		{
			if (!CanPay(player, nukeCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pNuke, pos, rotation);
		}
		else if (playerMode == mode.Mag)
		{
			if (!CanPay(player, flagCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pMag, pos, rotation);
		}
		else if (playerMode == mode.Res)
		{
			spawned = (GameObject)Instantiate(pRes, pos, rotation);
		}
		else if (playerMode == mode.GatherRed)
		{
			if (HudScript.theUnits >= maxUnits)
			{
				return;
			}
			if (HudScript.URed >= maxPerSide)
			{
				return;
			}
			if (!CanPay(player, gatherCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pRedGather, pos, rotation);
			HudScript.theUnits++;
			HudScript.URed++;
		}
		else if (playerMode == mode.KillerRed)
		{
			if (HudScript.theUnits >= maxUnits)
			{
				return;
			}
			if (HudScript.URed >= maxPerSide)
			{
				return;
			}
			if (!CanPay(player, killerCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pRedKiller, pos, rotation);
			HudScript.theUnits++;
			HudScript.URed++;
		}
		else if (playerMode == mode.GatherBlue)
		{
			if (HudScript.theUnits >= maxUnits)
			{
				return;
			}
			if (HudScript.UBlue >= maxPerSide)
			{
				return;
			}
			if (!CanPay(player, gatherCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pBlueGather, pos, rotation);
			HudScript.theUnits++;
			HudScript.UBlue++;
		}
		else if (playerMode == mode.KillerBlue)
		{
			if (HudScript.theUnits >= maxUnits)
			{
				return;
			}
			if (HudScript.UBlue >= maxPerSide)
			{
				return;
			}
			if (!CanPay(player, killerCost))
			{
				return;
			}
			spawned = (GameObject)Instantiate(pBlueKiller, pos, rotation);
			HudScript.theUnits++;
			HudScript.UBlue++;
		}
		// The creation sound also plays when no mode branch matched, because only the cap and cost
		// checks return early.
		GameObject.Find("SoundManager").SendMessage("PlayCreationFX");
	}

	/// <summary>
	/// Checks and deducts in one step; the payer depends on the player number, not on the colour of
	/// what is spawned. For example, with ResBlue 30 and cost 50, player 1 gets false, ResBlue
	/// stays 30 and the refusal sound plays.
	/// </summary>
	public virtual bool CanPay(int player, int cost)
	{
		bool result;
		if (player == 1)
		{
			if (HudScript.ResBlue >= cost)
			{
				HudScript.ResBlue -= cost;
				result = true;
			}
			else
			{
				GameObject.Find("SoundManager").SendMessage("PlayNoFX");
				result = false;
			}
		}
		else if (player == 2)
		{
			if (HudScript.ResRed >= cost)
			{
				HudScript.ResRed -= cost;
				result = true;
			}
			else
			{
				GameObject.Find("SoundManager").SendMessage("PlayNoFX");
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Each axis is drawn independently between the matching coordinates of the two marker cubes.
	/// </summary>
	public static Vector3 NewRandom()
	{
		return new Vector3(UnityEngine.Random.Range(MinVector.x, MaxVector.x), UnityEngine.Random.Range(MinVector.y, MaxVector.y), UnityEngine.Random.Range(MinVector.z, MaxVector.z));
	}

	public virtual void Main()
	{
	}
}

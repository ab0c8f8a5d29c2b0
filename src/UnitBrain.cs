/*
 * Runs one unit as a small state machine in FixedUpdate. Each step either follows a panic order
 * set by NukePanic or FlagPanic, or lets InvHealthOverRide force a return to base when the unit
 * carries 20 or more or is at or below a fifth of its starting health. Otherwise Think picks a
 * target through PonderMood and GetNearest, and Act wanders, gathers, fires or moves. TakeDamage
 * keeps the HudScript unit and kill counters in step when a unit dies.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class UnitBrain : MonoBehaviour
{
	public GameObject bullet;

	public GameObject Death;

	public GameObject resourcePre;

	public int health;

	private float maxHealth;

	public float sight;

	private Transform myBase;

	private Transform target;

	public int speed;

	public object originalSpeed;

	public float inventory;

	public int gatherRate;

	public AIState currentState;

	public Faction currentSide;

	public Mood UnitMood;

	public int dmg;

	public int range;

	private bool isDying;

	public bool canFire;

	public float fireRate;

	private Transform PanicTarget;

	private Vector3 WonderTarget;

	public string targetString;

	public UnitBrain()
	{
		health = 100;
		speed = 10;
		UnitMood = Mood.Optimal;
	}

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
		// The starting health is the reference for the retreat threshold and for the refill at
		// base.
		maxHealth = health;
		originalSpeed = speed;
		canFire = true;
		// A unit named NullUnit gets no side tag, base or target tag, and its sight stays
		// unsquared.
		if (name == "NullUnit")
		{
			return;
		}
		if (currentSide == Faction.Blue)
		{
			tag = "BlueSide";
			myBase = GameObject.Find("BlueBase").transform;
			targetString = "RedSide";
		}
		if (currentSide == Faction.Red)
		{
			tag = "RedSide";
			myBase = GameObject.Find("RedBase").transform;
			targetString = "BlueSide";
		}
		// Sight is squared so that GetNearest can compare squared distances, and zero means
		// unlimited. For example, sight 10 becomes 100, which matches anything closer than 10
		// units.
		if (sight == 0)
		{
			sight = float.PositiveInfinity;
		}
		else
		{
			sight *= sight;
		}
	}

	public virtual void FixedUpdate()
	{
		if (currentState == AIState.Nuke || currentState == AIState.Flag)
		{
			PanicModes();
		}
		else
		{
			if (target != null)
			{
				SmoothLook(target.position);
			}
			// When the override fires, Think is skipped so that it cannot replace the base target
			// just set.
			if (InvHealthOverRide())
			{
				Act();
			}
			else
			{
				Think();
				Act();
			}
		}
	}

	public virtual void Think()
	{
		Transform found = PonderMood();
		if (found == null)
		{
			currentState = AIState.Wonder;
		}
		else
		{
			string foundTag = found.tag;
			if (foundTag == targetString)
			{
				target = found;
				currentState = AIState.Attack;
			}
			else if (foundTag == "Resource")
			{
				target = found;
				currentState = AIState.Gather;
			}
			else
			{
				currentState = AIState.Wonder;
			}
		}
	}

	public virtual Transform PonderMood()
	{
		Transform result = null;
		if (UnitMood == Mood.Gatherer)
		{
			result = GetNearest("Resource");
		}
		else if (UnitMood == Mood.Murder)
		{
			result = GetNearest(targetString);
		}
		else if (UnitMood == Mood.Optimal)
		{
			// Optimal takes whichever is closer of the nearest enemy and the nearest resource;
			// ties go to the enemy.
			result = CompareDistances(GetNearest(targetString), GetNearest("Resource"));
		}
		else if (UnitMood == Mood.Lazy)
		{
		}
		// Lazy finds nothing, which Think turns into wandering.
		return result;
	}

	public virtual void Act()
	{
		if (currentState == AIState.Wonder)
		{
			// Wandering clears the target, steps toward the wander point, then rethinks so that a
			// target found on the way is acted on next step.
			target = null;
			newWonder();
			Think();
		}
		else if (currentState == AIState.Gather)
		{
			// Arrival is exact equality, which MoveTowards reaches because it lands on the goal
			// rather than overshooting.
			if (target.position == transform.position)
			{
				Gather();
			}
			else
			{
				MoveTo(target);
			}
		}
		else if (currentState == AIState.Base)
		{
			if (target.position == transform.position)
			{
				// The float inventory is truncated on delivery, so 21.7 drops off 21; health is
				// refilled at the same time.
				target.gameObject.SendMessage("DropOff", (int)inventory);
				health = (int)maxHealth;
				inventory = 0;
				Think();
			}
			else
			{
				MoveTo(target);
			}
		}
		else if (currentState == AIState.Attack)
		{
			if (Vector3.Distance(target.position, transform.position) <= range)
			{
				Fire();
			}
			else
			{
				MoveTo(target);
			}
		}
	}

	public virtual void MoveTo(Transform place)
	{
		if (place == null)
		{
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, place.position, speed * Time.deltaTime);
	}

	public virtual Transform GetNearest(string searchTag)
	{
		// Starting from squared sight ignores anything at or beyond sight, and with no candidate
		// in range the result is null.
		float nearestSqr = sight;
		GameObject[] candidates = GameObject.FindGameObjectsWithTag(searchTag);
		Transform result = null;
		for (int i = 0; i < candidates.Length; i++)
		{
			Vector3 position = candidates[i].transform.position;
			float sqrMagnitude = (position - transform.position).sqrMagnitude;
			// Only a strictly closer object wins, so among equally distant ones the first from the
			// tag search is kept.
			if (!(sqrMagnitude >= nearestSqr))
			{
				result = candidates[i].transform;
				nearestSqr = sqrMagnitude;
			}
		}
		return result;
	}

	public virtual Transform CompareDistances(Transform One, Transform Two)
	{
		Transform result;
		if (Two == null && One == null)
		{
			result = null;
		}
		else if (One == null)
		{
			result = Two;
		}
		else if (Two == null)
		{
			result = One;
		}
		else
		{
			float distOne = Vector3.Distance(transform.position, One.position);
			float distTwo = Vector3.Distance(transform.position, Two.position);
			result = distOne > distTwo ? Two : One;
		}
		return result;
	}

	public virtual void Gather()
	{
		// The resource is sent gatherRate per call, while the unit's inventory grows by gatherRate
		// per second. With a step of 0.02 seconds, gatherRate 5 adds 0.1, and reaching 20 takes 4
		// seconds.
		target.gameObject.SendMessage("TakeResources", gatherRate);
		inventory += Time.deltaTime * gatherRate;
	}

	public virtual bool InvHealthOverRide()
	{
		bool result;
		// maxHealth / 5 is float division, so a unit with 100 health retreats at 20 or below.
		if (inventory >= 20 || health <= maxHealth / 5)
		{
			currentState = AIState.Base;
			target = myBase;
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public virtual IEnumerator CycleFire()
	{
		canFire = false;
		yield return new WaitForSeconds(fireRate);
		canFire = true;
	}

	public virtual void Fire()
	{
		if (canFire)
		{
			GameObject shot = (GameObject)Instantiate(bullet, transform.position, transform.rotation);
			GameObject.Find("SoundManager").SendMessage("PlayLaserFX");
			// The new bullet receives its target, the enemy tag string and the damage by message.
			shot.SendMessage("ChangeTarget", target);
			shot.SendMessage("ChangeString", targetString);
			shot.SendMessage("ChangeDmg", dmg);
			StartCoroutine_Auto(CycleFire());
		}
	}

	public virtual void SmoothLook(Vector3 chg)
	{
		// Skipped when already at the point, because LookRotation needs a non-zero direction; only
		// yaw is kept, so the unit stays upright.
		if (chg - transform.position != Vector3.zero)
		{
			Quaternion lookRotation = Quaternion.LookRotation(chg - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 6);
			Vector3 angles = transform.localEulerAngles;
			angles.x = 0;
			angles.z = 0;
			transform.localEulerAngles = angles;
		}
	}

	public virtual void newWonder()
	{
		// A zero WonderTarget means none has been picked yet, so the first wander draws a point
		// from the CameraSpawner box.
		if (WonderTarget == Vector3.zero)
		{
			Think();
			WonderTarget = CameraSpawner.NewRandom();
		}
		if (transform.position == WonderTarget)
		{
			WonderTarget = CameraSpawner.NewRandom();
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, WonderTarget, speed * Time.deltaTime);
		}
		SmoothLook(WonderTarget);
	}

	public virtual void TakeDamage(int dmg)
	{
		health -= dmg;
		// isDying keeps a unit hit again before Destroy takes effect from decrementing the
		// counters twice.
		if (health <= 0 && !isDying)
		{
			isDying = true;
			HudScript.theUnits--;
			if (currentSide == Faction.Blue)
			{
				HudScript.UBlue--;
				// KillsBlue counts deaths of Blue units, and KillsRed counts deaths of Red units.
				HudScript.KillsBlue++;
			}
			if (currentSide == Faction.Red)
			{
				HudScript.URed--;
				HudScript.KillsRed++;
			}
			Instantiate(Death, transform.position, Camera.main.transform.rotation);
			GameObject.Find("SoundManager").SendMessage("PlayDeathFX");
			Destroy(gameObject);
		}
	}

	public virtual void NukePanic(Transform chg)
	{
		PanicTarget = chg;
		currentState = AIState.Nuke;
	}

	public virtual void FlagPanic(Transform chg)
	{
		PanicTarget = chg;
		currentState = AIState.Flag;
	}

	public virtual void PanicModes()
	{
		// If the panic source is gone, Think picks a non-panic state, so neither branch below
		// runs.
		if (PanicTarget == null)
		{
			Think();
		}
		if (currentState == AIState.Flag)
		{
			// Flag panic pulls the unit toward the flag at a quarter of its speed.
			transform.position = Vector3.MoveTowards(transform.position, PanicTarget.position, 1 * speed * Time.deltaTime / 4);
			SmoothLook(PanicTarget.position);
		}
		else if (currentState == AIState.Nuke)
		{
			// A negative step makes MoveTowards move away, so nuke panic flees at a third of the
			// unit's speed. The unit faces the point mirrored through itself, which is directly
			// away from the source.
			transform.position = Vector3.MoveTowards(transform.position, PanicTarget.position, -1 * speed * Time.deltaTime / 3);
			SmoothLook(transform.position * 2 - PanicTarget.position);
		}
	}

	public virtual void Main()
	{
	}
}

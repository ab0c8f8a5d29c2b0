//Kills the gameobject that this gameobject is attached to after a certain amount of time

using UnityEngine;

[System.Serializable]
public class KillInTime : MonoBehaviour {
	
	public float time = 2.5f;
	public virtual void Awake () 
	{
		// Scheduled once on wake, so changing time later has no effect.
		Destroy(gameObject, time);
	}
}

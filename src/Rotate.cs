/*
 * Spins its object each frame by speed degrees per second on each axis.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {

	public Vector3 speed;
	public virtual void Update () {
		transform.Rotate(speed * Time.deltaTime);
	}
}

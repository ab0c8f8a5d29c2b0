/*
 * Stores a resource amount and shows it as the scale of a VisualSphere child, at 20 units per
 * scale step. TakeResources drains the amount, and FromUnit sets it directly.
 */
using UnityEngine;

[System.Serializable]
public class Resources : MonoBehaviour {

	public float currentResources;

	public GameObject visualSphere;
	public float startSize;

	public virtual void Start () {
		visualSphere = transform.FindChild("VisualSphere").gameObject;
		// Example: startSize 2 gives 40 units and a sphere of scale 2.
		currentResources = startSize*20;
		visualSphere.transform.localScale = new Vector3(startSize,startSize,startSize);
	}
	
	public virtual void Update () {
		float newSize = currentResources/20;
		visualSphere.transform.localScale = new Vector3(newSize,newSize,newSize);
	}
	public virtual void TakeResources (int rate) {
		// The drain is scaled by Time.deltaTime, so when it is called once per frame, rate is per
		// second; the object is destroyed at zero or below.
		currentResources -= Time.deltaTime * rate;
		if(!(currentResources > 0)){
			Destroy(gameObject);
		}
	}

	public virtual void FromUnit (int chg) {
		currentResources = chg;
	}
}

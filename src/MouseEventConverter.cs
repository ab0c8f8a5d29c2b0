/*
 * Turns each touch that begins on this frame into an OnMouseDown message to the object hit by a
 * ray from this camera. Start can force an 800x480 window and keeps the screen from sleeping.
 */
using UnityEngine;

[System.Serializable]
public class MouseEventConverter : MonoBehaviour {

	public bool forceRez;

	public virtual void Start () {
		if(forceRez){
		Screen.SetResolution(800, 480, false);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public virtual void Update () {
	
		RaycastHit hit = new RaycastHit();
		for (int i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(ray, out hit))
				{
					hit.transform.gameObject.SendMessage("OnMouseDown");
				}
			}
		}
	
	}
}

/*
 * Keeps maxResources copies of pRes in the scene at positions from CameraSpawner.NewRandom. Start
 * spawns them, and Update replaces any whose object has been destroyed.
 */
using UnityEngine;

[System.Serializable]
public class ResourceManager : MonoBehaviour {

	public UnityScript.Lang.Array ResourceHolder = new UnityScript.Lang.Array();
	public GameObject pRes;
	public int maxResources = 4;

	public virtual void Start () {

		for(int i =0; i < maxResources;i++){
			GameObject fResource = (GameObject)Instantiate(pRes, CameraSpawner.NewRandom(),transform.rotation);
			ResourceHolder.push(fResource);
		}
	}
	
	public virtual void Update () {
		for(int i =0; i < ResourceHolder.length; i ++){
			// Destroyed Unity objects compare equal to null, which is how removed resources are
			// detected.
			if((ResourceHolder[i] as GameObject) == null){
				ResourceHolder.RemoveAt(i);
				GameObject fResource = (GameObject)Instantiate(pRes, CameraSpawner.NewRandom(),transform.rotation);
				ResourceHolder.push(fResource);
			}
		}
	}
}

/*
 * Grows a child sphere from zero to unit scale over MaxTime seconds, then explodes. Every collider
 * tagged BlueSide or RedSide within the blast radius is sent TakeDamage(200), and the object is
 * destroyed. While it is counting down, side-tagged objects entering its trigger are sent
 * NukePanic with its transform.
 */
using UnityEngine;

[System.Serializable]
public class NukeMag : MonoBehaviour {

	public float MaxTime;
	public float TimeLeft;
	public Transform visualSphere;

	Vector3 change;

	float explosionRadius;

	public virtual void Start () {
		// The blast radius is half the z scale, e.g. a scale of 10 gives a radius of 5.
		explosionRadius = transform.localScale.z /2;
		visualSphere = transform.FindChild("VisualSphere");
	}
	
	public virtual void Update () {
		if(TimeLeft < MaxTime){
			TimeLeft+=Time.deltaTime;
			change = Vector3.one;
			// Example: MaxTime 4 and TimeLeft 1 give a scale of 0.25 on each axis.
			change*= TimeLeft * 1 / MaxTime;
			visualSphere.localScale = change;
		}else{
			SpawnBoom();
		}
	}

	public virtual void OnTriggerEnter(Collider col){
		if(col.tag == "BlueSide" || col.tag == "RedSide"){
			col.gameObject.SendMessage("NukePanic",transform);
		}
	}

	public virtual void SpawnBoom(){
		renderer.enabled = false;
		visualSphere.renderer.enabled = false;
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, explosionRadius);
        	for (int i = 0; i < hitColliders.Length; i++) {
			GameObject hitObject = hitColliders[i].gameObject;
			if(hitObject.tag == "BlueSide" || hitObject.tag == "RedSide"){
		  		hitObject.SendMessage("TakeDamage", 200);
			}
        	}
		
		Destroy(gameObject);
	}
}

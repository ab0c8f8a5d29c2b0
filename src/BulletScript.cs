using UnityEngine;

[System.Serializable]
public class BulletScript : MonoBehaviour {

	public float speed;

	Transform target;

	string targetString;

	int dmg;

	public virtual void ChangeTarget(Transform chg){
		target = chg;
	}

	public virtual void ChangeString(string chg){
		targetString = chg;
	}

	public virtual void ChangeDmg(int chg){
		dmg = chg;
	}

	public virtual void Update () {
		// Flies toward the target it was given; a shot that misses is removed by the KillInTime beside it.
		if(target != null){
			transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		}
	}

	public virtual void OnTriggerEnter(Collider col){
		// Only the tag it was given takes the hit; its own side, flags, nukes and the ground are passed through.
		if(col.tag == targetString){
			col.gameObject.SendMessage("TakeDamage", dmg);
			Destroy(gameObject);
		}
	}
}

/*
 * Lands a punch when this trigger touches an enemy while PunchOccured is set, taking 5 from
 * Level10Health or from the shared bar found by the name enemyhealth.
 */
using UnityEngine;

public class PunchScript : MonoBehaviour {
	GameObject EnemyHealthObject;
	// Use this for initialization
	void Start () {
		EnemyHealthObject = GameObject.Find ("enemyhealth");
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Enemy") && PlayerAnimationHandler.PunchOccured) {
			// Clearing the flag makes a single punch count only once.
			PlayerAnimationHandler.PunchOccured = false;
			other.gameObject.GetComponent<Animator> ().Play ("hit");
			if (other.GetComponent<Level10Health> ()) {
				other.GetComponent<Level10Health> ().ReduceHealth (5f);
			} else {
				EnemyHealthObject.GetComponent<EnemyHealthHandler> ().ReduceHealth (5f);
			}
			GetComponent<AudioSource> ().Play ();
			print ("Punched");
		}
	}

}

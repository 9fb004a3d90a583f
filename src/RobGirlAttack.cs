/*
 * Takes 3 from the hero's health through the PlayerHealthHandler on the object named phealth when
 * this trigger touches the living player, and plays hit and a sound.
 */
using UnityEngine;

public class RobGirlAttack : MonoBehaviour {
	GameObject PlayerHealth;

	void Start () {
		PlayerHealth = GameObject.Find ("phealth");
	}

	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Player") && !PlayerHealthHandler.playerdead) {
			PlayerHealth.GetComponent<PlayerHealthHandler> ().ReducePlayerHealth(3f);
			other.GetComponent<Animator> ().Play ("hit");
			GetComponent<AudioSource> (). Play ();
			print ("Player Hitted");
		}
	}
}

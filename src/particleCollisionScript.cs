/*
 * Removes 0.7 health, scaled by frame time, each time this object's particles collide with the
 * Player-tagged object.
 */
using UnityEngine;

public class particleCollisionScript : MonoBehaviour {
	GameObject PlayerHealth;
	public GameObject HitEffect;

	// Use this for initialization
	void Start () {
		PlayerHealth = GameObject.Find ("phealth");
	}
	
	void OnParticleCollision(GameObject other){
		if(other.gameObject.tag == "Player"){
			PlayerHealth.GetComponent<PlayerHealthHandler> ().ReducePlayerHealth (0.7f);
			print ("the player is hitting by particles");
		}
	}
}

/*
 * Damages the player whenever this object's particles hit something tagged Player, and spawns a
 * short-lived hit effect above them.
 */
using UnityEngine;

public class DeadManParticleCollision : MonoBehaviour {

	private GameObject PlayerHealth;

	public GameObject deadvillinhitEffect;
	// Use this for initialization
	void Start () {
		PlayerHealth = GameObject.Find ("phealth");
	}
	
	
	void OnParticleCollision(GameObject other)
	{
		
		
		if (other.gameObject.tag == "Player") {
			// Runs on each particle collision message, so repeated hits add up from this small
			// amount.
			PlayerHealth.GetComponent<PlayerHealthHandler>().ReducePlayerHealth(0.03f);
			
			// The effect appears 7 units above the player and is destroyed one second later.
			GameObject effect =  Instantiate(deadvillinhitEffect,new Vector3(other.transform.position.x,other.transform.position.y+7,other.transform.position.z),Quaternion.identity);
			Destroy (effect,1f);


			print ("the player is hitting by particles");
		}
	}
}

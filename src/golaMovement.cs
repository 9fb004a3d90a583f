/*
 * Moves a projectile forward and destroys it after one second. On a particle collision with a
 * Player it deals 3 damage and spawns a hit effect 5 units above them.
 */
using UnityEngine;

public class golaMovement : MonoBehaviour {

	private GameObject PlayerHealth;
	public GameObject golahitEffect;

	// Use this for initialization
	void Start () {
		PlayerHealth = GameObject.Find ("phealth");

		Destroy (this.gameObject,1);

	}
	
	// Update is called once per frame
	void Update () {
		// Movement is per frame and not scaled by time, so at 60 fps it covers about 120 units in
		// its one-second life.
		transform.Translate (Vector3.forward * 2);
	}


	void OnParticleCollision(GameObject other)
	{

		print (other.GetComponent<Collider> ().gameObject.name);

		if (other.GetComponent<Collider> ().gameObject.CompareTag ("Player")) {
			
			PlayerHealth.GetComponent<PlayerHealthHandler>().ReducePlayerHealth(3);
			
			Instantiate(golahitEffect,new Vector3(other.transform.position.x,other.transform.position.y+5,other.transform.position.z),Quaternion.identity);
		}
		
		
		// The projectile is destroyed on any particle collision, whether or not it hit the player.
		Destroy (this.gameObject);
	}
}

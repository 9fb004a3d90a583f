using UnityEngine;

public class CowBoyAttack : MonoBehaviour {

	private GameObject PlayerHealth;
	// Use this for initialization
	void Start () {
		PlayerHealth = GameObject.Find ("phealth");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Each trigger entry costs 2 health; hits stop once the player is dead. Start needs an
		// object named "phealth".
		if (other.gameObject.CompareTag ("Player") && PlayerHealthHandler.playerdead == false) {
			//Reduce the health here
			PlayerHealth.GetComponent<PlayerHealthHandler>().ReducePlayerHealth(2);
			other.GetComponent<Animator>().Play("hit");
			this.GetComponent<AudioSource>().Play();

			print ("Player Hitted");
		}
	}
}

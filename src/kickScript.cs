/*
 * Applies kick damage when this trigger touches an Enemy while PlayerAnimationHandler.kickOccured
 * is set, and plays the enemy's hit animation and this object's sound.
 */
using UnityEngine;

public class kickScript : MonoBehaviour {

	private GameObject EnemyHealthObject;
    
	// Use this for initialization
	void Start () {
		EnemyHealthObject = GameObject.Find ("enemyhealth");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// The flag is cleared on the first enemy touched, so one kick registers only once.
		if (other.gameObject.CompareTag ("Enemy") && PlayerAnimationHandler.kickOccured == true) {
			//Reduce the health here
			
			PlayerAnimationHandler.kickOccured = false;

			other.gameObject.GetComponent<Animator>().Play("hit");

			// Enemies with their own Level10Health take the damage themselves, and all others
			// drain the shared bar found as "enemyhealth".
			if(other.GetComponent<Level10Health>())
			{
				other.GetComponent<Level10Health>().ReduceHealth(5f);
			}

			else
			{
			EnemyHealthObject.GetComponent<EnemyHealthHandler>().ReduceHealth(5);

			}

			this.GetComponent<AudioSource>().Play();
            
            
            
			print ("Kicked");
		}
	}
}

/*
 * Drives one enemy robot once ActivationScript.isActivated is set: it chases the player with its
 * NavMeshAgent, stops to fire when in range, and plays its death or idle animation when it or the
 * player dies. The two branches of Update run the same logic and differ only in where death is
 * read: the shared EnemyHealthHandler.enemyDead flag, or this object's own Level10Health when it
 * has one. RoboFireStart and RoboFireStop show and hide the gun.
 */
using UnityEngine;
using UnityEngine.AI;

public class OneEyeRoboHandler : MonoBehaviour {

	// Use this for initialization
	public GameObject gun;
	NavMeshAgent agent;
	Animator anim, panim;
	GameObject Player;
	bool called, isDead, walkStarted;
	void Start () {
		walkStarted = true;
		agent = GetComponent<NavMeshAgent> ();
		anim = GetComponent <Animator> ();
		Player = GameObject.FindGameObjectWithTag ("Player");
		panim = Player.GetComponent<Animator> ();
					
	}
	
	// Update is called once per frame
	void Update () {
		if (!GetComponent<Level10Health> ()) {
			if (ActivationScript.isActivated) {
				if (!walkStarted) {
					walkStarted = true;
					anim.SetBool ("canwalk", true);
				}
				float distance = Vector3.Distance (transform.position, Player.transform.position);
				if (!EnemyHealthHandler.enemyDead && !PlayerHealthHandler.playerdead) {
					agent.SetDestination (Player.transform.position);
					// Firing range is the agent's stopping distance plus 10 units; with a stopping
					// distance of 5, the robot stops walking and fires at 15 units or closer.
					if (distance <= agent.stoppingDistance + 10 && !EnemyHealthHandler.enemyDead) {
						anim.SetBool ("canwalk", false);
						// While the hit animation is playing, the gun is hidden instead of firing.
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
							anim.Play ("Fire");
						} else {
							gun.SetActive (false);
						}
					
						transform.LookAt (Player.transform.position);
					} else if (!EnemyHealthHandler.enemyDead) {
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							anim.Play ("Walk");
						}
					}

				}
				// called limits the death sequence to one run; disabling the collider and removing
				// the Rigidbody takes the body out of collisions and physics.
				if (EnemyHealthHandler.enemyDead && !called) {
					called = true;
					GetComponent<CapsuleCollider> ().enabled = false;
					Destroy (GetComponent <Rigidbody> ());		
					anim.Play ("Death");
				}
				if (PlayerHealthHandler.playerdead) {
					if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
						anim.Play ("idle");
						gun.SetActive (false);
					}
				}
			}
		} else {
			if (ActivationScript.isActivated) {
				if (!walkStarted) {
					walkStarted = true;
					anim.SetBool ("canwalk", true);
				}
				float distance = Vector3.Distance (transform.position, Player.transform.position);
				if (!GetComponent<Level10Health> ().enemyDead && !PlayerHealthHandler.playerdead) {
					agent.SetDestination (Player.transform.position);
					if (distance <= agent.stoppingDistance + 10 && !GetComponent<Level10Health> ().enemyDead) {
						anim.SetBool ("canwalk", false);
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
							anim.Play ("Fire");
						} else {
							gun.SetActive (false);
						}

						transform.LookAt (Player.transform.position);
					} else if (!GetComponent<Level10Health> ().enemyDead) {
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							anim.Play ("Walk");
						}
					}

				}
				if (GetComponent<Level10Health> ().enemyDead && !called) {
					called = true;
					GetComponent<CapsuleCollider> ().enabled = false;
					Destroy (GetComponent <Rigidbody> ());		
					anim.Play ("Death");
				}
				if (PlayerHealthHandler.playerdead) {
					if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
						anim.Play ("idle");
						gun.SetActive (false);
					}
				}
			}
		}
	}
	public void RoboFireStart(){
		gun.SetActive (true);
	}
	public void RoboFireStop(){
		gun.SetActive (false);
	}
}

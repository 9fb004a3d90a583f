/*
 * Drives an enemy that, once ActivationScript.isActivated is set, chases the player on a NavMesh,
 * stops to play Fire when close, plays Death once it dies and idles when the player dies. Death is
 * read from the static EnemyHealthHandler.enemyDead, or from this object's own Level10Health when
 * it has one. Apart from that, the two branches of Update are the same. GirlFireStart spawns the
 * effect and a copy of gola at golaSpawn.
 */
using UnityEngine;
using UnityEngine.AI;

public class GirlVillianHandler : MonoBehaviour {

    public GameObject gola,effect;

    public Transform golaSpawn;

	private NavMeshAgent agent;
	private Animator anim;
	private Animator panim;
	
	private GameObject Player;
	
	private bool isDead;
	private bool called;
    bool walkStarted = false;
	
	// Use this for initialization
	void Start () {

		walkStarted = false;

		agent = this.GetComponent<NavMeshAgent>();
		anim = this.GetComponent<Animator> ();
		Player = GameObject.FindGameObjectWithTag ("Player");
		panim = Player.GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update () {

        // Whether a Level10Health is present decides which death flag drives this enemy. This is
        // checked every frame.
        if (!this.GetComponent<Level10Health>())
        {
			if (ActivationScript.isActivated) {
				if (walkStarted == false) {
					walkStarted = true;
					
					
					anim.SetBool ("canwalk", true);
				}
				
				float distance = Vector3.Distance (this.transform.position, Player.transform.position);
				
				if (EnemyHealthHandler.enemyDead == false && PlayerHealthHandler.playerdead == false) {
					agent.SetDestination (Player.transform.position);
					
					// The fire range is the agent's stopping distance plus 10. For example, a
					// stopping distance of 2 gives 12 units.
					if (distance <= agent.stoppingDistance + 10f && EnemyHealthHandler.enemyDead == false) {
						anim.SetBool ("canwalk", false);
						
						// Fire is not restarted while the hit animation plays, so a hit reaction
						// is not cut off.
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
							anim.Play ("Fire");
						} else {
							
						}
						
						this.transform.LookAt (Player.transform.position);
						
					} else if (EnemyHealthHandler.enemyDead == false) {
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							anim.Play ("Walk");
						}
						
						
					}
					
				}
				
				// The called flag makes the collider, Rigidbody and Death changes run once instead
				// of on every frame after death.
				if (EnemyHealthHandler.enemyDead == true && called == false) {
					called = true;
					this.GetComponent<CapsuleCollider> ().enabled = false;
					Destroy (this.GetComponent<Rigidbody> ());
					anim.Play ("Death");
					// Deactivating gola also means later copies made from it by GirlFireStart
					// start inactive.
					gola.SetActive(false);
					
				}
				
				
				
				
				// The chase block stops updating the destination once the player is dead, and this
				// switches the enemy to idle.
				if (PlayerHealthHandler.playerdead == true) {
					if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
						anim.Play ("idle");
					}
					
				}
			}
		}
		else
		{
			if (ActivationScript.isActivated) {
				if (walkStarted == false) {
					walkStarted = true;
					
					
					anim.SetBool ("canwalk", true);
				}

				float distance = Vector3.Distance (this.transform.position, Player.transform.position);
				
				if (this.GetComponent<Level10Health> ().enemyDead == false && PlayerHealthHandler.playerdead == false) {
					agent.SetDestination (Player.transform.position);
					
					if (distance <= agent.stoppingDistance + 10f && this.GetComponent<Level10Health> ().enemyDead == false) {
						anim.SetBool ("canwalk", false);
						
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
							anim.Play ("Fire");
						} else {
							
						}
						
						this.transform.LookAt (Player.transform.position);
						
					} else if (this.GetComponent<Level10Health> ().enemyDead == false) {
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							anim.Play ("Walk");
						}
						
						
					}
					
				}
				
				if (this.GetComponent<Level10Health> ().enemyDead == true && called == false) {
					called = true;
					this.GetComponent<CapsuleCollider> ().enabled = false;
					Destroy (this.GetComponent<Rigidbody> ());
					anim.Play ("Death");
					gola.SetActive (false);
					
				}
				
				
				
				
				if (PlayerHealthHandler.playerdead == true) {
					if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
						anim.Play ("idle");
					}
					
				}
			}
		}


    }

    public void GirlFireStart()
    {
        // Both objects are spawned at golaSpawn's position and rotation.
        Instantiate(effect, golaSpawn.position,golaSpawn.rotation);
		Instantiate(gola, golaSpawn.position, golaSpawn.rotation);
    }

    public void GirlFireStop()
    { }
}

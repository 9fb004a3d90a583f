/*
 * Drives a melee enemy that, once ActivationScript.isActivated is set, walks toward the player,
 * plays Fire within range, plays Death when killed and idles when the player dies. Death comes
 * from the static EnemyHealthHandler.enemyDead, or from this object's Level10Health when present.
 * HammerEnabled and HammerDisabled switch the hammer's BoxCollider on and off, so its trigger can
 * only register contacts between the two calls.
 */
using UnityEngine;
using UnityEngine.AI;

public class cowBoyHandler : MonoBehaviour {

    private NavMeshAgent agent;
    private Animator anim;
    private Animator panim;

    private GameObject Player;

    private bool isDead;
    private bool called;

    private bool tenCalled = false;

    bool walkStarted = false;

    public GameObject hammer;

    // Use this for initialization
    void Start()
    {
        agent = this.GetComponent<NavMeshAgent>();
        anim = this.GetComponent<Animator>();
        Player = GameObject.FindGameObjectWithTag("Player");
        panim = Player.GetComponent<Animator>();

		walkStarted = true;

    }

    // Update is called once per frame
    void Update()
    {
       
        // Whether a Level10Health is present selects which death flag is read. This is checked
        // every frame.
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

					// The melee range is the stopping distance plus 5. For example, a stopping
					// distance of 2 gives 7 units.
					if (distance <= agent.stoppingDistance + 5f && EnemyHealthHandler.enemyDead == false) {
                    
						anim.SetBool ("canwalk", false);
                    
						// Fire is not restarted during the hit animation, so the hit reaction
						// plays through.
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
							anim.Play ("Fire");
						}

						this.transform.LookAt (Player.transform.position);

					} else if (EnemyHealthHandler.enemyDead == false) {
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							anim.Play ("Walk");
						}
                        
                    
					}

				}

				// The called flag keeps the collider, Rigidbody and Death changes from repeating
				// on every frame after death.
				if (EnemyHealthHandler.enemyDead == true && called == false) {
					called = true;
					this.GetComponent<CapsuleCollider> ().enabled = false;
					Destroy (this.GetComponent<Rigidbody> ());
					anim.Play ("Death");
                
				}



                
				// Once the player is dead, the chase block above no longer runs, and the enemy
				// switches to idle instead.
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

				// Logs to the console on every frame while this branch is active.
				print ("inside 10");

				float distance = Vector3.Distance (this.transform.position, Player.transform.position);

				if (this.GetComponent<Level10Health> ().enemyDead == false && PlayerHealthHandler.playerdead == false) {
					agent.SetDestination (Player.transform.position);

					// Uses the same melee range as the other branch, with death read from this
					// object's Level10Health.
					if (distance <= agent.stoppingDistance + 5f && this.GetComponent<Level10Health> ().enemyDead == false) {
						anim.SetBool ("canwalk", false);
                    
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("hit")) {
							anim.Play ("Fire");
						}

						this.transform.LookAt (Player.transform.position);

					} else if (this.GetComponent<Level10Health> ().enemyDead == false) {
						if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							anim.Play ("Walk");
						}
                        
                    
					}

				}
				
				// This branch has no called guard. Destroy(this) removes the script at the end of
				// the frame, so these death steps run only once.
				if (this.GetComponent<Level10Health> ().enemyDead == true) {
                
					tenCalled = true;
					this.GetComponent<CapsuleCollider> ().enabled = false;
					Destroy (this.GetComponent<Rigidbody> ());
					anim.Play ("Death");

					// After the script is removed, Update stops running for this enemy, including
					// the idle check below.
					Destroy(this);
                
				}
				
				if (PlayerHealthHandler.playerdead == true) {
					if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("idle")) {
						anim.Play ("idle");
					}
                
				}
			}
        }

        
        
    }

    public void HammerEnabled()
    {
        // Paired with HammerDisabled: the hammer's trigger only responds while its BoxCollider is
        // enabled.
        hammer.GetComponent<BoxCollider>().enabled = true;
    }

    public void HammerDisabled()
    {
        hammer.GetComponent<BoxCollider>().enabled = false;
    }
}

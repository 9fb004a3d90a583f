using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases the player once ActivationScript.isActivated is set, alternates the "Fire" and "Fire2"
/// states when in range, and plays "Death" or "idle" when either side dies.
/// </summary>
public class RobGirlHandler : MonoBehaviour
{
    private NavMeshAgent agent;
    private Animator anim;
    private Animator panim;

    private GameObject Player;

    /// <summary>
    /// Set on the first frame the enemy is seen dead, so the collider, Rigidbody and "Death" steps
    /// run only once.
    /// </summary>
    private bool called;
    private bool isDead;
    /// <summary>
    /// Set on the first activated frame, so "canwalk" is switched on once rather than every frame.
    /// </summary>
    private bool walkStarted;

    /// <summary>
    /// fire1 and fire2 alternate the two attacks: "Fire" sets both true, "Fire2" clears both, so
    /// each attack waits for the other state to leave the animator.
    /// </summary>
    private bool fire1;
    private bool fire2;

    public GameObject Sword;

    // Start is called before the first frame update
    void Start()
    {
        walkStarted = false;
        // Cleared on every enemy's Start, so the chase begins only after activation is set again
        // later in the scene.
        ActivationScript.isActivated = false;
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        Player = GameObject.FindGameObjectWithTag("Player");
        // Assumes an object tagged "Player" exists with an Animator; without one, Start throws.
        panim = Player.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Without Level10Health the death state comes from the static
        // EnemyHealthHandler.enemyDead; with it, from this object's own component. Both branches
        // otherwise run the same steps.
        if (!GetComponent<Level10Health>()) { 
            print("inside up");
            if (ActivationScript.isActivated == true)
            {
                if (walkStarted == false)
                {
                    walkStarted = true;
                    anim.SetBool("canwalk", true);
                }
            
                // calculate the distance between this and the player.
                float distance = Vector3.Distance(transform.position, Player.transform.position);
                // this means the enymy is not dead nor the player is dead right now.

                if (!EnemyHealthHandler.enemyDead && !PlayerHealthHandler.playerdead)
                {
                    // set the enemy's destination to be the player.
                    agent.SetDestination(Player.transform.position);

                    // Check if the enemy is close to the player
                    // if yes, then animate the enemy attack.

                    if (distance <= agent.stoppingDistance + 5f && !EnemyHealthHandler.enemyDead)
                    {
                        // Clearing "canwalk" in range lets the attack states take over from the
                        // walk.
                        anim.SetBool("canwalk", false);

                        // enemy should only attack when he's not being attacked. ( not get hit )

                        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("hit"))
                        {

                            // "Fire" starts only when "Fire2" is not playing, so it does not cut
                            // the second attack short.
                            if (!fire1)
                            {

                                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Fire2"))
                                {
                                    anim.Play("Fire");
                                    fire1 = true;
                                    fire2 = true;
                                }
                            }

                            // Tried from the frame after "Fire" was played, since a played state
                            // becomes current only at the animator's next update; it starts once
                            // "Fire" is no longer the current state.
                            else if (fire2)
                            {

                                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Fire"))
                                {
                                    anim.Play("Fire2");
                                    fire1 = false;
                                    fire2 = false;
                                }
                            }
                        }

                        // Faces the player only while in attack range; out of range the
                        // NavMeshAgent steers.
                        transform.LookAt(Player.transform.position);
                    }

                    else
                    {
                        // Repeats the enemyDead check; the outer condition already ensures it is
                        // false here.
                        if (!EnemyHealthHandler.enemyDead)
                        {
                            // Checking the state first keeps Play from restarting "Walk" every
                            // frame.
                            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                            {
                                anim.Play("Walk");
                            }
                        }
                    }
                }



                // if the enemy is dead then animate accordingly.
                if (EnemyHealthHandler.enemyDead && !called)
                {
                    called = true;
                    // should not be able to hit the dead body. should be inividable.
                    GetComponent<CapsuleCollider>().enabled = false;
                    // The Rigidbody is destroyed rather than disabled, so this step can never be
                    // undone for this enemy.
                    Destroy(GetComponent<Rigidbody>());
                    anim.Play("Death");
                }

                // if the player is dead.
                if (PlayerHealthHandler.playerdead)
                {
                    // Checked every frame, so "idle" also overrides the attack or walk states
                    // while the player is dead.
                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                    {
                        anim.Play("idle");
                    }
                }
            }
        }else{
            print("Inside this");
            // Same steps as the branch above, using Level10Health.enemyDead from this object.
            if (ActivationScript.isActivated == true)
            {
                if (walkStarted == false)
                {
                    walkStarted = true;
                    anim.SetBool("canwalk", true);
                }
            
                // calculate the distance between this and the player.
                float distance = Vector3.Distance(transform.position, Player.transform.position);
                // this means the enymy is not dead nor the player is dead right now.

                if (!GetComponent<Level10Health>().enemyDead && !PlayerHealthHandler.playerdead)
                {
                    // set the enemy's destination to be the player.
                    agent.SetDestination(Player.transform.position);

                    // Check if the enemy is close to the player
                    // if yes, then animate the enemy attack.

                    if (distance <= agent.stoppingDistance + 5f && !GetComponent<Level10Health>().enemyDead)
                    {
                        anim.SetBool("canwalk", false);

                        // enemy should only attack when he's not being attacked. ( not get hit )

                        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("hit"))
                        {

                            if (!fire1)
                            {

                                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Fire2"))
                                {
                                    anim.Play("Fire");
                                    fire1 = true;
                                    fire2 = true;
                                }
                            }

                            else if (fire2)
                            {

                                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Fire"))
                                {
                                    anim.Play("Fire2");
                                    fire1 = false;
                                    fire2 = false;
                                }
                            }
                        }

                        transform.LookAt(Player.transform.position);
                    }

                    else
                    {
                        if (!GetComponent<Level10Health>().enemyDead)
                        {
                            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                            {
                                anim.Play("Walk");
                            }
                        }
                    }
                }



                // if the enemy is dead then animate accordingly.
                if (GetComponent<Level10Health>().enemyDead && !called)
                {
                    called = true;
                    // should not be able to hit the dead body. should be inividable.
                    GetComponent<CapsuleCollider>().enabled = false;
                    Destroy(GetComponent<Rigidbody>());
                    anim.Play("Death");
                }

                // if the player is dead.
                if (PlayerHealthHandler.playerdead)
                {
                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("idle"))
                    {
                        anim.Play("idle");
                    }
                }
            }
        }
    }

    /// <summary>
    /// SwordEnabled and SwordDisabled toggle only the sword's BoxCollider, so hits register only
    /// between the two calls.
    /// </summary>
    public void SwordEnabled()
    {
        Sword.GetComponent<BoxCollider>().enabled = true;
    }

    public void SwordDisabled()
    {
        Sword.GetComponent<BoxCollider>().enabled = false;
    }

}

using UnityEngine;

/// <summary>
/// The own health of a level-10 enemy, in place of the shared enemy bar. The amount is not
/// multiplied by frame time. At 0 the enemy is dead, once, and MainManger brings the next
/// level-10 enemy or completes the level.
/// </summary>
public class Level10Health : MonoBehaviour {
	public float health = 100;
	public bool enemyDead;

	public void ReduceHealth(float amount){
		health -= amount;
		if (health <= 0 && !enemyDead) {
			enemyDead = true;
			MainManger.Instance.EnemyKilledFunction ();
		}
	}
}

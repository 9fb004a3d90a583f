/*
 * Uses this object's Image fill amount as the enemy's health: ReduceHealth drains it, and Update
 * polls it each frame to set the static enemyDead flag and notify MainManger once.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthHandler : MonoBehaviour {

	[HideInInspector] public Image healthItem; 

	public static bool enemyDead = false;

	public GameObject LevelCompleted;

	public GameObject CongratulationPanel;

	bool called = false;


    public static EnemyHealthHandler _inst;
	// Use this for initialization
	void Start () {

        _inst = this;
		
		enemyDead = false;
		called = false;
		healthItem = this.GetComponent<Image> ();
	
	}
	
	// Update is called once per frame
	void Update () {

	
	
		if (healthItem.fillAmount <= 0 && called == false) {
            called = true;
			enemyDead = true;
			MainManger.Instance.EnemyKilledFunction ();  
		}
       
	}


	public void ReduceHealth(float amount) {
		// Scaled by frame time, so ReduceHealth(5) at 60 fps removes about 0.083 of the fill.
		healthItem.fillAmount -= amount*Time.deltaTime;
	}
}

/*
 * Keeps the hero's health as the fill amount of the Image on this object. When it reaches zero,
 * Update sets playerdead once, hides the mobile controls, plays Dead and shows the failed panel 5
 * seconds later.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PlayerHealthHandler : MonoBehaviour {

	public GameObject FailedPanel;
	Image playerHealthItem;
	public static bool playerdead;
	GameObject Player;
	bool called;
	public GameObject MobileControls;
	// Use this for initialization
	void Start () {
		playerdead = false;
		playerHealthItem = GetComponent<Image> ();
		Player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (playerHealthItem.fillAmount <= 0 && !called) {
			playerdead = true;
			called = true;
			MobileControls.SetActive (false);
			Player.GetComponent<Animator> ().Play ("Dead");
			Invoke ("GameOverFunction", 5.0f);
		}
	}
	public void ReducePlayerHealth(float amount){
		// Damage is scaled by frame time: a hit of 3 at 60 frames per second removes 0.05.
		playerHealthItem.fillAmount -= amount * Time.deltaTime;
	}
	public void GameOverFunction(){
		print ("GameOver Called");
		FailedPanel.SetActive (true);
		AdsController.Instance.OnLevelFailed();
		print ("GameOvered");
		AnalyticsEvent.LevelFail(MainMenuHandler.levelnumber);
	}
}

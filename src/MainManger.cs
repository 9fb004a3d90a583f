/*
 * Runs a gameplay level from the static choices MainMenuHandler made. Awake shows the chosen hero
 * at the level's start point and turns on that level's mission object, and Instance gives other
 * scripts a shared manager. Kills reported through EnemyKilledFunction count toward the level's
 * quota, which leads to saved progress, the completion panel and analytics. Pause, Resume,
 * Restart, Home and Next control time scale and scene changes, and Next leaves isNext set for the
 * menu scene to read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics.Experimental;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;

public class MainManger : MonoBehaviour
{
	public GameObject[] Players;
	public GameObject[] HeroMissionPanels;
	public GameObject LevelCompletedPanel;
	public GameObject[] MissionObjects;
	public Transform[] PlayerPositions;
	public Image enemyImage;
	public GameObject PausePanel;
	public GameObject[] EnemiesArray;
	public int[] enemiesToKill;
	public static bool isNext;
	public static MainManger Instance;
	bool called;
	public GameObject[] level10Enemies;
	int enemyKilled;

	public GameObject[] gady;
	[Header("Enemy CarThings")]
	public CurvySpline[] paths;
	void Awake ()
	{
		HeroMissionPanels [0].SetActive (true);
		// Only the first manager to wake becomes Instance; a later one leaves it unchanged.
		if (Instance == null) {
			Instance = this;
		}
		Players [MainMenuHandler.playerNum].SetActive (true);
		// levelnumber is 1-based, so level 1 uses index 0.
		Players [MainMenuHandler.playerNum].transform.position = PlayerPositions [MainMenuHandler.levelnumber - 1].position;
		MissionObjects [MainMenuHandler.levelnumber - 1].SetActive (true);
	}
	// Use this for initialization
	void Start ()
	{
		isNext = false;
	}
	// Update is called once per frame
	void Update ()
	{

	}
	public void Okay ()
	{
		MissionObjects [MainMenuHandler.levelnumber - 1].SetActive (true);
		HeroMissionPanels [0].SetActive (false);
	}
	public void Pause ()
	{
		// Time scale 0 also halts Invoke and WaitForSeconds timers until Resume sets it back to 1.
		Time.timeScale = 0;
		PausePanel.SetActive (true);
		AdsController.Instance.OnGamePaused();

	}
	public void Resume ()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (false);
	}
	public void Restart ()
	{
		// Time scale is global and outlives a scene load, so it is reset before reloading; Home
		// does the same.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void Home ()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene ("MAINMENU");
		AdsController.Instance.OnMainMenu();
	}
	public void Next ()
	{
		isNext = true;
		SceneManager.LoadScene ("MAINMENU");
	}

	public void EnemyKilledFunction ()
	{
		print ("adfadfda");
		enemyKilled++;
		// With a quota of 3, the first and second calls turn on level10Enemies[1] and
		// level10Enemies[2], and the third schedules GameCompletedFunction after 3 seconds.
		if (enemyKilled >= enemiesToKill [MainMenuHandler.levelnumber - 1]) {
			Invoke ("GameCompletedFunction", 3);
		} else {
			print (enemyKilled);

			level10Enemies [enemyKilled].SetActive (true);
		}
	}
	IEnumerator deadfalse ()
	{
		yield return new WaitForSeconds (5);
		EnemyHealthHandler.enemyDead = false;
	}

	//This Function is Called when the Mission is Completed
	public void GameCompletedFunction ()
	{
		// GetInt gives 0 when the key is missing, and only a higher level overwrites it, so
		// replaying level 2 after finishing 4 keeps 4.
		if (PlayerPrefs.GetInt ("LevelsCompleted") < MainMenuHandler.levelnumber) {
			PlayerPrefs.SetInt ("LevelsCompleted", MainMenuHandler.levelnumber);
		}
		LevelCompletedPanel.SetActive (true);
		AdsController.Instance.OnLevelCompleted();
		AnalyticsEvent.LevelComplete (MainMenuHandler.levelnumber);
	}


	public IEnumerator EnableNewCar(){
		yield return new WaitForSeconds (10);
		GameObject car = Instantiate (gady[Random.RandomRange(0,gady.Length)]);
		car.GetComponent<SplineController> ().Spline = paths [Random.Range (0, paths.Length)];
	}
}

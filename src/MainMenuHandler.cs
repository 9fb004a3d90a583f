/*
 * Drives the main menu panels and keeps the player's choices in static fields that survive the
 * scene load. LevelFunction stores levelnumber and opens hero selection, PlayerSelectionFunction
 * stores playerNum and returns to level selection, and LeagueMode loads the game scene once
 * earlier levels are done. Start unlocks level buttons from the saved LevelsCompleted count, and
 * on a return through MainManger.Next it jumps straight to level selection. The Pop methods act on
 * popup button names, and purchases go through a one-shot subscription to AdsController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics.Experimental;

public class MainMenuHandler : MonoBehaviour
{
	public GameObject modePanel;
	public GameObject LevelSelection;
	public GameObject PlayerSelection;
	public GameObject LoadingPanel;
	public GameObject exitPanel;
	public GameObject leaguebtn;
	public GameObject RATEpANEL;
	public  Button[] LevelButtons;
	/// <summary>
	/// playerNum and levelnumber are static so the gameplay scene can read them after the menu
	/// scene is unloaded.
	/// </summary>
	public static int playerNum;
	public static int levelnumber;
	AudioSource buttonSound;
	public AudioSource league;
	public AudioClip[] leagueclips;
	public GameObject RatePanel,MorePanel,PrivacyPanel,NewGamePanel;
	// Use this for initialization
	void Start ()
	{
		buttonSound = GetComponent<AudioSource> ();
		// Eleven buttons, indices 0 to 10, are checked; with LevelsCompleted at 3, buttons 0
		// through 3 become interactable and have their first child hidden.
		for (int i = 0; i <= 10; i++) {
			if (i <= PlayerPrefs.GetInt ("LevelsCompleted")) {
				LevelButtons [i].interactable = true;
				LevelButtons [i].transform.GetChild (0).transform.gameObject.SetActive (false);
			}
		}
		// Ten or more completed levels hides the league button's second child.
		if (PlayerPrefs.GetInt ("LevelsCompleted") >= 10) {
			leaguebtn.transform.GetChild (1).gameObject.SetActive (false);
		}
		// isNext is cleared at once, so a later menu load that did not come through Next shows the
		// normal flow.
		if (MainManger.isNext) {
			MainManger.isNext = false;
			PlayerSelection.SetActive (false);
			LevelSelection.SetActive (true);
			AdsController.Instance.OnSettings();
			// The rate prompt and a string-labelled completion event appear only after levels 5
			// and 10.
			if(levelnumber == 5 || levelnumber == 10){
				RATEpANEL.SetActive(true);
				AnalyticsEvent.LevelComplete("Level " + levelnumber);

			}
		}
	}

	public void RateYesC(){
		RATEpANEL.SetActive (false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
	public void RateNo(){
		RATEpANEL.SetActive (false);
	}

	public void GirlTextButton(){

	}
	// Update is called once per frame
	void Update ()
	{
			


	}

	public void selectionback ()
	{
		PlayerSelection.SetActive (false);
		buttonSound.Play ();
		AdsController.Instance.OnExit();
	}

	public void LevelBack ()
	{
		LevelSelection.SetActive (false);
		modePanel.SetActive (true);
		buttonSound.Play ();
		AdsController.Instance.OnExit();
	}

	public void Play ()
	{
		modePanel.SetActive (true);
		buttonSound.Play ();

	}

	public void LevelMode ()
	{
		LevelSelection.SetActive (true);
	}

	public void LeagueMode (int levelNum)
	{
		// A league level needs the level before it done: levelNum 4 loads when LevelsCompleted is
		// at least 3, otherwise the second clip plays and nothing loads.
		if (PlayerPrefs.GetInt ("LevelsCompleted") >= levelNum - 1) {
			levelnumber = levelNum;
			LoadingPanel.SetActive (true);
			league.clip = leagueclips [0];
			league.Play ();
			SceneManager.LoadScene ("MainScene");
			AnalyticsEvent.LevelStart("GrandLeague");
		} else {
			league.clip = leagueclips [1];
			league.Play ();
		}
	}

	public void ModeBack ()
	{
		modePanel.SetActive (false);
		buttonSound.Play ();
		AdsController.Instance.OnExit();
	}

	public void Back ()
	{
		PlayerSelection.SetActive (false);
		buttonSound.Play ();
		AdsController.Instance.OnExit();
	}

	public void RateUs ()
	{
		buttonSound.Play ();
		RatePanel.SetActive (true);
	}

	public void MoreGames ()
	{
		buttonSound.Play ();
		MorePanel.SetActive (true);
	}

	public void Exit ()
	{
		
		buttonSound.Play ();
		exitPanel.SetActive (true);
	}

	public void Yes ()
	{
		buttonSound.Play ();
		Application.Quit ();
	}

	public void No ()
	{
		buttonSound.Play ();
		exitPanel.SetActive (false);
		AdsController.Instance.OnExit();
	}


	public void PlayerSelectionFunction (int pnumber)
	{
		playerNum = pnumber;
		PlayerSelection.SetActive (false);
		LevelSelection.SetActive (true);
	}

	public void LevelFunction (int levelnum)
	{
		
		levelnumber = levelnum;
		PlayerSelection.SetActive (true);
	}

	public void PowerUpsBack ()
	{
		PlayerSelection.SetActive (false);

	}

	//New GamePromotion
	public void greenArrow(){
		NewGamePanel.SetActive (true);
		AnalyticsEvent.ScreenVisit("GreenArrow");
	}

	//Tutorial Level Loading
	public void TutorialFunction(){
		LoadingPanel.SetActive (true);
		SceneManager.LoadScene ("TutorialScene");
	}
	public void QualitySettingFunction(int level){
		QualitySettings.SetQualityLevel (level);
	}

	public void PrivacyPolicy(){
		PrivacyPanel.SetActive (true);
	}
	/// <summary>
	/// name must match a button label exactly, and any other string does nothing; each match opens
	/// its page and then hides its popup.
	/// </summary>
	public void PopYes(string name){
		if (name == "More Yes") {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
			MorePanel.SetActive (false);
		} else if (name == "Rate Yes") {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);

			RatePanel.SetActive (false);
		} else if (name == "Privacy Yes") {
			Application.OpenURL ("https://samplestudio.example/privacy/");
			PrivacyPanel.SetActive (false);
		}else if(name == "NewGame Yes"){
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplestudio.arrowshooter");
			NewGamePanel.SetActive (false);
		}
	}
	/// <summary>
	/// Closes the popup named by the matching label; unknown names are ignored.
	/// </summary>
	public void PopNo(string name){
		if (name == "More No") {
			MorePanel.SetActive (false);
		} else if (name == "Rate No") {
			RatePanel.SetActive (false);
		} else if (name == "Privacy No") {
			PrivacyPanel.SetActive (false);
		}else if(name == "NewGame No"){
			NewGamePanel.SetActive (false);
		}
	}
	public void onRemoveAds(string sku){
		// Each call adds another handler, and each handler removes itself after its first purchase
		// result, whether it succeeded or not.
		AdsController.Instance.OnItemPurchased += onItemPurchased;
	}

	void onItemPurchased(bool _result, string _productID){
		// Only a successful result for the product id remove_ads saves the RemoveAds preference.
		if(_result && _productID.Equals("remove_ads")){
		PlayerPrefs.SetString("RemoveAds", "true");
		}

		AdsController.Instance.OnItemPurchased -= onItemPurchased;
	}


}

using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Types the mission briefing letter by letter, then pauses the game.
/// </summary>
public class PlayingText : MonoBehaviour {
	public  string[] message;
	string currentWord;
	public  float letterPause;
	public 	Text myText;
	public static bool Checkjoystick,hideEverything;
	int messageIndex;

	void Start () {
		letterPause = 0.1f;

		if (TutorialHandler._instance) {
			messageIndex = 0;
			} else {
			// Briefing index follows the 1-based level; the tutorial always uses message 0.
			messageIndex = MainMenuHandler.levelnumber-1;
			}
		
		StartCoroutine (TypeText ());
	}

	// Update is called once per frame
	void Update () {
		myText.text = currentWord;
		
	}

	IEnumerator TypeText() {
		print ("TypeText Called");

		foreach (char letter in 
		         message[messageIndex].ToCharArray()
		         ) {
				yield return new WaitForSeconds(letterPause);
				currentWord += letter;
				GetComponent<AudioSource>().Play();
				// Time scale 0 freezes play until Ok restores it and loads GamePlay; WaitForSeconds
				// also stalls under it.
				if (currentWord.Length == message[messageIndex].Length) {
					Time.timeScale = 0;
				} 

		}
		yield return 0;
	}

	public void Ok(){
		Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlay");

	}
}

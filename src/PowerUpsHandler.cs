/*
 * Turns on power-up objects for the chosen character. Higher playerNum values unlock more, and
 * case 2 adds smashingObj but not third. Level 11 turns all four on for any character.
 */
using UnityEngine;

public class PowerUpsHandler : MonoBehaviour {

    public GameObject first, second, third,smashingObj;
    // Use this for initialization
    void Start()
    {

        switch (MainMenuHandler.playerNum)
        {
            case 0:
                first.SetActive(true);
                break;

            case 1:
                first.SetActive(true);
                second.SetActive(true);
                break;

            case 2:
                first.SetActive(true);
                second.SetActive(true);
                smashingObj.SetActive(true);
                break;

            case 3:
                first.SetActive(true);
                second.SetActive(true);
                third.SetActive(true);
                smashingObj.SetActive(true);
                break;
		// A playerNum outside 0 to 3 enables nothing here.
		default:
			break;

        }

   
	// Runs after the switch, so it only adds to what the character already enabled.
	if(MainMenuHandler.levelnumber == 11)
	{
	first.SetActive(true);
	second.SetActive(true);
	third.SetActive(true);
	smashingObj.SetActive(true);
	}
}
	
	// Update is called once per frame
	void Update () {
	
	}
}

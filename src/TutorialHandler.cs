/*
 * Runs an on-screen tutorial by polling public flags and a joystick position in every Update and
 * starting each step at most once, after a short delay that shows its arrow, message and audio
 * clip. Other scripts drive it by setting the public bools directly, through jumping and
 * sprinting, or through the static _instance. The private bools latch each step so later frames
 * skip it, except the stick-again step, which is gated by flown instead. The fire flag ends the
 * tutorial by showing a completion panel after four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TutorialHandler : MonoBehaviour {

    /// <summary>
    /// One-shot latches: each is set as soon as its step's coroutine starts, so the step is not
    /// restarted while its flag stays true.
    /// </summary>
    bool stick, stickAgain,punchSeen,kickSeen, jumpSeen, sprintSeen, flownSeen, upSeen,flyAgainSeen,fireSeen;

    public GameObject stickObj;
    public GameObject ArrowObj;
    public static TutorialHandler _instance;

    /// <summary>
    /// Step triggers that other components set; none is cleared here except flown.
    /// </summary>
    public bool punched, kicked, jump, sprint, flown, up,flyAgain,fire;

    /// <summary>
    /// clips and statements are indexed by step number and need at least 10 entries because step 9
    /// is used, while arrows is indexed separately and needs at least 9.
    /// </summary>
    public AudioClip[] clips;
    public GameObject[] arrows;
    public string[] statements;

    public Text messageText;
    public GameObject tutorialCompleted;

    /// <summary>
    /// Records the step most recently started; it is not reset.
    /// </summary>
    int stepIndex;
    
	void Start () {
        // Assigned in Start, so it stays null until this component's Start has run, and a second
        // instance replaces it.
        _instance = this;
    }
	
	
	void Update ()
    {
        // Counts the stick as moved once its RectTransform position passes 145 on either axis.
        // Step 1 then appears after 2 s.
        if (stickObj.GetComponent<RectTransform>().position.x > 145 || stickObj.GetComponent<RectTransform>().position.y > 145)
        {
            if (!stick)
            {
                print("Moved");
                StartCoroutine(Next(arrows[1], 2, 1));
                stepIndex = 1;
                stick = true;
                
            }
        }

        if (punched)
        {
            if (!punchSeen)
            {

                StartCoroutine(Next(arrows[2], 2, 2));
                stepIndex = 2;
                punchSeen = true;
                
            }
        }
        if (kicked)
        {
            if (!kickSeen)
            {
                StartCoroutine(Next(arrows[3], 2, 3));
                stepIndex = 3;
                kickSeen = true;
                
            }
        }
        if (jump)
        {
            if (!jumpSeen)
            {
                StartCoroutine(Next(arrows[4], 2, 4));
                stepIndex = 4;
                jumpSeen = true;
                
            }
        }
        if (sprint)
        {
            if (!sprintSeen)
            {
                StartCoroutine(Next(arrows[5], 2, 5));
                stepIndex = 5;
                sprintSeen = true;
                
            }
        }
        if (flown)
        {
            if (!flownSeen)
            {
                // The flight step shows after only 0.1 s, unlike the 2 s used by most steps.
                StartCoroutine(Next(arrows[6], 0.1f, 6));
                stepIndex = 6;
                flownSeen = true;
                
            }
        }
        if (up)
        {
            if (!upSeen)
            {
                // The up flag maps to step 0 and arrows[0], not the next step in order.
                StartCoroutine(Next(arrows[0], 2, 0));
                stepIndex = 0;
                upSeen = true;
                
            }
        }

        if (flyAgain)
        {
            if (!flyAgainSeen)
            {
                // From here on, arrow and step numbers differ: arrows[8] goes with step 9, and
                // arrows[7] goes with step 8 below.
                StartCoroutine(Next(arrows[8], 0.2f, 9));
                stepIndex = 9;
                flyAgainSeen = true;

            }
        }

        // Runs whenever flown is true rather than once. Clearing flown stops a repeat, and the
        // latch flownSeen keeps the flown step from firing again.
        if (stickObj.GetComponent<RectTransform>().position.x > 145 || stickObj.GetComponent<RectTransform>().position.y > 145)
        {
            // If the stick is already past 145 on the frame flown is set, steps 6 and 8 both
            // start. Step 6 shows at 0.1 s, and step 8 replaces it at 2 s.
            if (flown)
            {
                print("Moved");
                StartCoroutine(Next(arrows[7], 2, 8));
                stepIndex = 8;
                stickAgain = true;
                flown = false;

            }
        }

        if (fire)
        {
            if (!fireSeen)
            {
                // Does not hide the current arrow; it only shows the completion panel 4 s later.
                StartCoroutine(Done());
                fireSeen = true;
            }
        }
    }




    /// <summary>
    /// Hides every arrow and then shows one with its own step's message and clip, even when a later
    /// step has started during the wait.
    /// </summary>
    IEnumerator Next(GameObject obj, float time, int step)
    {
        // Each call waits on its own, so several Next coroutines can be pending at once, and the
        // last to finish decides what is shown.
        yield return new WaitForSeconds(time);

        // Clearing all arrows first leaves exactly one visible, the obj passed in.
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].SetActive(false);
        }
        obj.SetActive(true);

        messageText.text = statements[step];
        // Needs an AudioSource on this same GameObject. Assigning the clip and playing it cuts off
        // any clip still playing.
        GetComponent<AudioSource>().clip = clips[step];
        GetComponent<AudioSource>().Play();
    }

    IEnumerator Done()
    {
        yield return new WaitForSeconds(4);
        tutorialCompleted.SetActive(true);
        print("Done");
    }

    /// <summary>
    /// Sets the flag only; step 4 starts on the next Update.
    /// </summary>
    public void jumping()
    {
        print("Jumped");
        jump = true;
    }

    /// <summary>
    /// Sets the sprint flag, which step 5 picks up on the next Update.
    /// </summary>
    public void sprinting()
    {
        print("Jumped");
        sprint = true;
    }

    public void Skip()
    {
        // Loads by scene name, so a scene named MAINMENU must be in the build.
        SceneManager.LoadScene("MAINMENU");
    }
}

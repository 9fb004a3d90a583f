using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSelection : MonoBehaviour
{
	
	public static int playerNum;
	public GameObject loadingPanel;
	public Button[] playersBtn;

    // Use this for initialization
    void Start()
    {
        // Hero i unlocks once LevelsCompleted is at least i, so hero 0 is always open; playersBtn
        // needs at least four entries.
        for (int i = 0; i <= 3; i++)
        {
            if (i <= PlayerPrefs.GetInt("LevelsCompleted"))
            {
                playersBtn[i].interactable = true;
                // The first child is hidden once its button is unlocked.
                playersBtn[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    public void SelectPlayer(int num)
    {
        // MainMenuHandler's static, so the choice outlives the scene load; MainManger,
        // CutSceneManager and PowerUpsHandler read it.
        MainMenuHandler.playerNum = num;
        loadingPanel.SetActive(true);
        SceneManager.LoadScene("MainScene");
    }

	
}

using UnityEngine;

public class CutSceneManager : MonoBehaviour {

    public GameObject[] Players;
    public GameObject[] MissionObjects;
    public Transform[] PlayerPositions;

    public GameObject[] sceneCameras;

    bool called = false;
	// Use this for initialization
	void Start () {
        // playerNum picks the hero. levelnumber starts at 1, so level 1 uses index 0 of
        // PlayerPositions, MissionObjects and sceneCameras, and each array needs levelnumber
        // entries.
        Players[MainMenuHandler.playerNum].SetActive(true);
        Players[MainMenuHandler.playerNum].transform.position = PlayerPositions[MainMenuHandler.levelnumber-1].position;
        MissionObjects[MainMenuHandler.levelnumber - 1].SetActive(true);

        sceneCameras[MainMenuHandler.levelnumber - 1].SetActive(true);

        //Here we are deciding charactor according to playernum
        // then deciding player position acc to levelnumber
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the GamePlay scene by name.
/// </summary>
public class mission1Event : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void LoadSceneFunction(){
		SceneManager.LoadScene ("GamePlay");
	}
}

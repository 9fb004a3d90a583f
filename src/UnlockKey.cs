using UnityEngine;
using UnityEngine.UI;


public class UnlockKey : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            UnlockKeyFunction();
        }
    }

    /// <summary>
    /// Needs at least two children, because GetChild throws past the last one. Repeated touches
    /// just set the same state again.
    /// </summary>
    void UnlockKeyFunction()
    {
        transform.GetChild(0).transform.gameObject.SetActive(false);
        transform.GetChild(1).transform.gameObject.SetActive(true);

    }
}

using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;

public class cowBoyRunningHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.GetComponent<Animator> ().Play ("Walk");
  
	}
	
	// Update is called once per frame
	void Update () {
		
    }

	/// <summary>
	/// Disabling the SplineController stops movement along the path, leaving the cowboy idle at its
	/// end.
	/// </summary>
	public void CowBoyPathEndReached()
	{
		this.GetComponent<Animator> ().Play ("idle");
		this.GetComponent<SplineController> ().enabled = false;
	}

}

using UnityEngine;

public class civilaian1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called when the spline's end is reached; the civilian walks on at speed 3.
	/// </summary>
	public void OnEndReachedFunction()
	{
		this.GetComponent<Animator> ().Play ("Walk");
		this.GetComponent<FluffyUnderware.Curvy.Controllers.SplineController> ().Speed = 3f;
	}
}

using UnityEngine;

/// <summary>
/// Has no behaviour; it only attaches as a component.
/// </summary>
public class playerParticleCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

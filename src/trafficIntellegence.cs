/*
 * Stops this object's spline movement while a Player-tagged collider is inside its trigger and
 * restarts it at speed 15 when that collider leaves. Objects without a SplineController are left
 * alone.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Controllers;

public class trafficIntellegence : MonoBehaviour {

	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            print("Triggered");

            if(GetComponent<SplineController>())
            {
                // Only the speed is changed; the controller stays enabled.
                GetComponent<SplineController>().Speed = 0f;
            }
        }


    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (GetComponent<SplineController>())
            {
                // Resumes at a fixed 15, not at the speed it had before stopping.
                GetComponent<SplineController>().Speed = 15f;
            }
        }
    }
}

/*
 * Knocks away any non-Player object that enters this trigger and carries both a Rigidbody and a
 * SplineController. It stops and disables the object's spline controller, applies one force along
 * (1,1,1), and asks MainManger.Instance to run EnableNewCar. EnableCar can restore the controller
 * after 5 s at speed 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.DevTools;

public class smashingScript : MonoBehaviour {

    public GameObject gady;

    void Start () {

	}
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
        }
    }

    private void OnTriggerEnter(Collider other)
    {

            // Player-tagged colliders are ignored entirely.
            if (!(other.gameObject.CompareTag("Player")))
            {
                // Objects without a Rigidbody are skipped, and objects with one but no
                // SplineController only log "Collided".
                if (other.GetComponent<Rigidbody>())
                {
                    print("Collided");

                    if (other.GetComponent<SplineController>())
                    {
                        // The controller is zeroed and disabled before the push, so it stops
                        // driving the object along its path.
                        other.GetComponent<SplineController>().Speed = 0f;
                        other.GetComponent<SplineController>().enabled = false;
                        // Uses the default ForceMode.Force in a single call, equal on all three
                        // axes.
                        other.GetComponent<Rigidbody>().AddForce(new Vector3(1500, 1500, 1500));
                        // Runs the coroutine on the MainManger instance, so it belongs to that
                        // object rather than to this trigger.
                        MainManger.Instance.StartCoroutine(MainManger.Instance.EnableNewCar());
                    }


                }
            }
        }

    /// <summary>
    /// After 5 s, re-enables the controller at speed 10, whatever speed it had before.
    /// </summary>
    IEnumerator EnableCar(GameObject other)
    {
        yield return new WaitForSeconds(5);
        other.GetComponent<SplineController>().enabled = true;
        other.gameObject.GetComponent<SplineController>().Speed = 10;
    }
}

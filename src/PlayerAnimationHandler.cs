/*
 * Turns the hero's input into actions. Holding F or the fire button casts a 500-unit ray from the
 * RayEmitter object, shows its first child as the beam, and damages any Enemy-tagged object it
 * hits while stamina lasts. Kick and Punch set static flags for 1.2 seconds that trigger scripts
 * such as PunchScript read. FlyFunction toggles flight by changing global gravity, the camera
 * parent and the visible buttons, and each action records progress on TutorialHandler when one
 * exists.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerAnimationHandler : MonoBehaviour {

	public GameObject hitParticles;
	public GameObject EnemyHealthObject;
	public Image StaminaImage;
	GameObject raycastpos;
	LineRenderer laserLine;
	GameObject Player;
	Animator anim;
	public static bool kickOccured,PunchOccured;
	public static bool shouldFire;
	bool goUp;
	bool flyvar, called;
	public GameObject myCamera;
	public GameObject otherButtons;
	public GameObject upButton;
	// Use this for initialization
	void Start () {
		// Static flags carry over between scene loads, so they are reset here.
		ActivationScript.isActivated = false;
		kickOccured = false;
		PunchOccured = false;
		shouldFire = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		raycastpos = GameObject.FindGameObjectWithTag ("RayEmitter");
		anim = Player.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The F key and the fire button both need stamina and a living hero.
		if ((Input.GetKey (KeyCode.F) || shouldFire) && StaminaImage.fillAmount>0 && !PlayerHealthHandler.playerdead) {
			// Stamina drains and refills at 0.1 per second, so a full bar of 1 lasts 10 seconds of
			// firing.
			StaminaImage.fillAmount -= 0.1f * Time.deltaTime;
			print ("this function is calling");
			RaycastHit hit;
			if (Physics.Raycast (raycastpos.transform.position, raycastpos.transform.forward, out hit, 500)) {
				raycastpos.transform.GetChild (0).transform.gameObject.SetActive (true);
				if (hit.collider.CompareTag ("Enemy")) {
					ActivationScript.isActivated = true;
					hit.collider.GetComponent<Animator> ().Play ("hit");
					Instantiate (hitParticles, hit.point, Quaternion.identity);
					// Enemies with Level10Health take damage on themselves; the others share the
					// single bar on EnemyHealthObject.
					if (!hit.collider.gameObject.GetComponent<Level10Health> ()) {
						EnemyHealthObject.GetComponent<EnemyHealthHandler> ().ReduceHealth (0.05f);
					} else {
						hit.collider.gameObject.GetComponent<Level10Health> ().ReduceHealth (0.05f);
					}
					print ("Enemy is hitting");
				}
			}

		} else {
			raycastpos.transform.GetChild (0).transform.gameObject.SetActive (false);
		}
		// Refill happens only with fire released, so holding fire on an empty bar neither drains
		// nor refills it.
		if (!shouldFire && !Input.GetKey (KeyCode.F)) {
			StaminaImage.fillAmount += 0.1f * Time.deltaTime;
		}
		if (goUp) {
			// The hero rises 3 units per frame while Up is held, stopping once y reaches 400.
			if (Player.transform.position.y < 400) {
				Player.transform.position = new Vector3 (Player.transform.position.x, Player.transform.position.y + 3, Player.transform.position.z);
			}
		}
		if (Input.GetKeyDown (KeyCode.P)) {
			Punch ();
		}
		if (Input.GetKeyDown (KeyCode.K)) {
			Kick ();
		}


	}
		

	public void FlyFunction(){
		called = true;
		flyvar = !flyvar;
		if (flyvar) {
			myCamera.GetComponent <TPCamera> ().useSmooth = false;
			myCamera.transform.parent = Player.transform;
			otherButtons.SetActive (false);
			upButton.SetActive (true);
			if (TutorialHandler._instance) {
				TutorialHandler._instance.flown = true;
			}
		} else {
			myCamera.transform.parent = null;
			myCamera.GetComponent <TPCamera> ().useSmooth = true;
			otherButtons.SetActive (true);
			upButton.SetActive (false);
			if (TutorialHandler._instance) {
				TutorialHandler._instance.flyAgain = true;
			}
		}
		// Physics.gravity is global; -2 makes flight floaty, and turning flight off replaces it
		// with -200 and plays Falling so the hero drops quickly.
		Physics.gravity = new Vector3 (0f, -2f, 0f);
		anim.SetBool ("fly", flyvar);
		if (!anim.GetBool ("fly") && called) {
			Physics.gravity = new Vector3 (0f, -200f, 0f);
			anim.Play ("Falling");
			called = false;
		}
	}
	public void Kick(){
		if (!PlayerHealthHandler.playerdead) {
			anim.Play ("Kick");
			kickOccured = true;
			// FalseEverything clears both flags after 1.2 seconds, which limits how long a kick or
			// punch can land.
			Invoke ("FalseEverything", 1.2f);	
			anim.SetBool ("fly", false);
			if (TutorialHandler._instance) {
				TutorialHandler._instance.kicked = true;
			}
		}
	}

	public void Punch(){
		if (!PlayerHealthHandler.playerdead) {
			anim.Play ("Punch");
			PunchOccured = true;
			Invoke ("FalseEverything", 1.2f);
			anim.SetBool ("fly", false);
			if (TutorialHandler._instance) {
				TutorialHandler._instance.punched = true;
			}
		}
	}
	public void Up(){
		if (!PlayerHealthHandler.playerdead && anim.GetBool ("fly")) {
			goUp = true;
			if (TutorialHandler._instance) {
				TutorialHandler._instance.up = true;
			}
		}
	}
	public void NoUp(){
		goUp = false;
	}
	public void Fire(){
		if (!PlayerHealthHandler.playerdead) {
			anim.Play ("Fire");
			shouldFire = true;
			if (TutorialHandler._instance) {
				TutorialHandler._instance.fire = true;
			}
		}
	}
	public void NoFire(){
		// Firing goes on for one more second before it stops, and stamina keeps draining during
		// that second.
		StartCoroutine (NoFireDelay ());
		
	}

	IEnumerator NoFireDelay(){
		yield return new WaitForSeconds (1);
		anim.Play ("FireFalse");
		shouldFire = false;
		raycastpos.transform.GetChild (0).transform.gameObject.SetActive (false);
	}
	void FalseEverything(){
		kickOccured = false;
		PunchOccured = false;
	}

	public void RateUs(){
		Application.OpenURL ("");
	}
}

using UnityEngine;

/// <summary>
/// Holds the shared flag that engages the enemies: the beam sets it when it hits one, and
/// PlayerAnimationHandler and RobGirlHandler clear it when they start.
/// </summary>
public class ActivationScript : MonoBehaviour {
	public static bool isActivated;
}

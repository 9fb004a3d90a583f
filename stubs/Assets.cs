// Stand-ins for the store assets the scripts use: the Curvy spline package (FluffyUnderware.Curvy,
// .Controllers, .DevTools) and the Invector third-person controller and camera. They hold the
// values the scripts set and read; nothing moves along a spline or follows a hero here.
namespace FluffyUnderware.DevTools
{
	/// <summary>Gives the namespace that smashingScript imports; the scripts use none of it.</summary>
	internal static class Namespace
	{
	}
}

namespace FluffyUnderware.Curvy
{
	public class CurvySpline : UnityEngine.MonoBehaviour
	{
	}
}

namespace FluffyUnderware.Curvy.Controllers
{
	public class SplineController : UnityEngine.MonoBehaviour
	{
		public float Speed { get; set; }
		public CurvySpline Spline { get; set; }
	}
}

namespace Invector.CharacterController
{
	public class ThirdPersonController : UnityEngine.MonoBehaviour
	{
		public float currentHealth;
		public float startingHealth;
	}
}

public class TPCamera : UnityEngine.MonoBehaviour
{
	public bool useSmooth;
	public float xMouseSensitivity;
	public float yMouseSensitivity;
}

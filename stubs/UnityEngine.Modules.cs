// Stand-in for Unity's UI, scene management, navigation and event modules (UnityEngine.UI,
// .SceneManagement, .AI, .Events): the members the game's scripts call, with no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() { foreach (var call in calls.ToList()) call(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var call in calls.ToList()) call(arg0); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
	}
}

namespace UnityEngine.AI
{
	/// <summary>Each frame moves its object straight toward the destination, until within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3? destination;
		public float stoppingDistance { get; set; }
		public float speed { get; set; } = 3.5f;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal override void Tick()
		{
			if (destination == null) return;
			var to = destination.Value - transform.position;
			float distance = to.magnitude;
			if (distance <= stoppingDistance) return;
			transform.position += to * (Math.Min(speed * Time.deltaTime, distance - stoppingDistance) / distance);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0f, 1f); } }
	}

	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public bool interactable { get; set; } = true;
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Slider : Behaviour
	{
		public class SliderEvent : UnityEvent<float>
		{
		}

		float current;
		public SliderEvent onValueChanged { get; } = new SliderEvent();

		/// <summary>A change raises onValueChanged.</summary>
		public float value
		{
			get { return current; }
			set
			{
				// Stores any value unclamped, unlike Unity's Slider, which clamps to
				// minValue..maxValue.
				if (value == current) return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

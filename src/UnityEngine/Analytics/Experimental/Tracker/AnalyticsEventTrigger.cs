/*
 * Declares a serializable pair of a target GameObject and method path, plus an empty TriggerMethod
 * type.
 */
using System;

namespace UnityEngine.Analytics.Experimental.Tracker
{
	[Serializable]
	public class TrackableTrigger
	{
		[SerializeField]
		GameObject m_Target;
		[SerializeField]
		string m_MethodPath;
	}

	public class TriggerMethod
	{
	}
}

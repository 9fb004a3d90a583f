/*
 * Declares an empty custom payload type and a serializable wrapper that lets a list of event
 * parameters be stored as one Unity-serialized field.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics.Experimental.Tracker
{
	public class CustomEventPayload : StandardEventPayload
	{
		public CustomEventPayload() { }
	}

	[Serializable]
	public class AnalyticsEventParamListContainer
	{
		[SerializeField]
		List<AnalyticsEventParam> m_Parameters = new List<AnalyticsEventParam>();

		public List<AnalyticsEventParam> parameters
		{
			get { return m_Parameters; }
			// Replaces the list reference itself, so callers that kept the old list no longer
			// share it.
			set { m_Parameters = value; }
		}
	}
}

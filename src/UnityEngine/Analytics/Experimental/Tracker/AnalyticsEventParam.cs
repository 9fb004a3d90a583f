/*
 * Sets caps on parameter and trigger-rule counts and describes one serializable event parameter:
 * its requirement level, group id, name and a ValueProperty that supplies its value.
 */
using System;

namespace UnityEngine.Analytics.Experimental.Tracker
{
	public static class AnalyticsEventTrackerSettings
	{
		public static readonly int paramCountMax = 10;
		public static readonly int triggerRuleCountMax = 5;
	}

	[Serializable]
	public class AnalyticsEventParam
	{
		[SerializeField]
		RequirementType m_RequirementType;
		[SerializeField]
		string m_GroupID;
		[SerializeField]
		string m_Name;
		[SerializeField]
		ValueProperty m_Value;

		public AnalyticsEventParam(string name = null, params Type[] validTypes)
		{
			m_Name = name;

			if (validTypes.Length > 0)
			{
			}
		}

		public RequirementType requirementType { get { return m_RequirementType; } }

		public string groupID { get { return m_GroupID; } }

		public ValueProperty valueProperty { get { return m_Value; } }

		/// <summary>
		/// Requires m_Name to be non-null, since Trim is called on it directly. The stored name
		/// keeps any surrounding whitespace.
		/// </summary>
		public string name { get { return m_Name.Trim(); } }

		/// <summary>
		/// Passes through ValueProperty.propertyValue, so the result is a trimmed string or null,
		/// typed as object.
		/// </summary>
		public object value { get { return m_Value.propertyValue; } }

		public enum RequirementType
		{
			None,
			Required,
			Optional
		}
	}
}

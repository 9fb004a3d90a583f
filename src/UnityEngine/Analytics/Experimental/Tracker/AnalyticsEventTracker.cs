/*
 * ValueProperty holds a parameter's value either as a fixed string or as a TrackableField it reads
 * on demand. propertyValue returns the trimmed result, and IsValid reports whether that source can
 * supply a value under the current mode. TriggerListContainer wraps a serialized TriggerRule list,
 * reachable only inside this assembly.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics.Experimental.Tracker
{
	[Serializable]
	public class ValueProperty
	{
		public enum PropertyType
		{
			Disabled,
			Static,
			Dynamic
		}

		[SerializeField]
		string m_ValueType;
		[SerializeField]
		TrackableField m_Target;

		/// <summary>
		/// New instances default to a static, empty value.
		/// </summary>
		[SerializeField]
		PropertyType m_PropertyType = PropertyType.Static;
		[SerializeField]
		string m_Value = string.Empty;

		public string valueType
		{
			get { return m_ValueType; }
			set { m_ValueType = value; }
		}

		public string propertyValue
		{
			get
			{
				// A Dynamic property with no target falls back to the static string. For example,
				// a target returning the int 42 yields "42", and a static "  7 " yields "7".
				if (m_PropertyType == PropertyType.Dynamic && m_Target != null)
				{
					var targetValue = m_Target.GetValue();
					return targetValue == null ? null : targetValue.ToString().Trim();
				}
				return m_Value == null ? null : m_Value.Trim();
			}
		}

		public TrackableField target { get { return m_Target; } }

		public bool IsValid()
		{
			switch (m_PropertyType)
			{
				case PropertyType.Static:
					// An empty static value still counts as valid when valueType names a type
					// other than string. For example, "System.Int32" passes, "System.String"
					// fails, and an unresolvable name passes because Type.GetType returns null.
					// Type.GetType is called only when m_Value is empty.
					return !string.IsNullOrEmpty(m_Value) || Type.GetType(m_ValueType) != typeof(string);
				case PropertyType.Dynamic:
					// Resolves the whole reflection path, so any exception GetValue raises
					// propagates out of IsValid.
					return m_Target != null && m_Target.GetValue() != null;
				case PropertyType.Disabled:
					return false;
			}

			return false;
		}
	}

	[Serializable]
	public class TriggerListContainer
	{
		[SerializeField]
		List<TriggerRule> m_Rules = new List<TriggerRule>();

		internal List<TriggerRule> rules
		{
			get { return m_Rules; }
			set { m_Rules = value; }
		}
	}
}

/*
 * Reads a value from a Unity object by following a dotted member path with reflection.
 * TrackableProperty stores the object and path. TrackableField adds the allowed type names and, in
 * GetValue, walks the path member by member, trying a property first and a field second.
 */
using System;

namespace UnityEngine.Analytics.Experimental.Tracker
{
	[Serializable]
	public class TrackableField : TrackableProperty
	{
		[SerializeField]
		string[] m_ValidTypeNames;
		[SerializeField]
		string m_Type;
		[SerializeField]
		string m_EnumType;

		public TrackableField(params Type[] validTypes)
		{
			// With no types given, m_ValidTypeNames stays null rather than an empty array.
			if (validTypes == null || validTypes.Length == 0) { return; }

			m_ValidTypeNames = new string[validTypes.Length];

			for (var i = 0; i < validTypes.Length; i++)
			{
				// Type.ToString gives the full name, such as "System.Int32".
				m_ValidTypeNames[i] = validTypes[i].ToString();
			}
		}

		public object GetValue()
		{
			// m_Target is typed UnityEngine.Object, so Unity's equality also treats a destroyed
			// object as null here.
			if (m_Target == null || string.IsNullOrEmpty(m_Path)) { return null; }

			object obj = m_Target;

			// Example: for "transform.position.x" on a GameObject, transform and position resolve
			// as properties. For x, GetProperty returns null, so pi.GetValue throws; the catch
			// then reads Vector3.x as a field.
			foreach (var member in m_Path.Split('.'))
			{
				try
				{
					var pi = obj.GetType().GetProperty(member);
					obj = pi.GetValue(obj, null);
				}
				catch
				{
					// If the member is neither property nor field, or an earlier step produced
					// null, this throws too, and the exception leaves GetValue.
					var fi = obj.GetType().GetField(member);
					obj = fi.GetValue(obj);
				}
			}

			return obj;
		}
	}

	[Serializable]
	public abstract class TrackableProperty
	{
		[SerializeField]
		protected UnityEngine.Object m_Target;
		[SerializeField]
		protected string m_Path;
	}
}

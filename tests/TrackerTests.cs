/*
 * Checks how tracker values resolve: a dynamic ValueProperty reads its TrackableField's target
 * path, a typed static one is validated and trimmed, and an AnalyticsEventParam trims its name and
 * passes on its property's value.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental.Tracker;
using Xunit;

public class TrackerTests : Session
{
	[Fact]
	public void A1_ValuesStaticDynamicAndParam()
	{
		Start();
		var field = new TrackableField();
		Set(field, "m_Target", GameObject.Find("MainMenuHandler"));
		Set(field, "m_Path", "transform.position.x");
		var live = new ValueProperty();
		Set(live, "m_PropertyType", ValueProperty.PropertyType.Dynamic);
		Set(live, "m_Target", field);
		Do("move MainMenuHandler 4.5 0 0");
		Assert.Equal("4.5", live.propertyValue);
		Assert.True(live.IsValid());
		// An empty path must make the dynamic property invalid.
		Set(field, "m_Path", "");
		Assert.False(live.IsValid());

		var text = new ValueProperty();
		Set(text, "m_ValueType", "System.String");
		Assert.False(text.IsValid());
		Set(text, "m_ValueType", "System.Int32");
		Assert.True(text.IsValid());
		Set(text, "m_Value", " 7 ");
		Assert.Equal("7", text.propertyValue);
		// Disabled must override an otherwise valid Int32 value.
		Set(text, "m_PropertyType", ValueProperty.PropertyType.Disabled);
		Assert.False(text.IsValid());

		var param = new AnalyticsEventParam(" level ");
		Set(param, "m_Value", live);
		// The path is restored so the param reads 4.5 again.
		Set(field, "m_Path", "transform.position.x");
		Assert.Equal("level", param.name);
		Assert.Equal("4.5", param.value);
	}
}

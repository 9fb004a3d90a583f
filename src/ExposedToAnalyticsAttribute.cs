/*
 * Marker attribute for methods only; overriding methods do not inherit it.
 */
using System;

[AttributeUsage(AttributeTargets.Method, Inherited = false)]
public class ExposedToAnalyticsAttribute : Attribute
{
	public ExposedToAnalyticsAttribute()
	{
	}
}

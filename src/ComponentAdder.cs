using System.Reflection;
using UnityEngine;

public static class ComponentAdder
{
	/// <summary>
	/// Adds a component of the original's type to the object, with the original's public fields.
	/// </summary>
	public static T AddComponent<T>(GameObject destination, T original) where T : Component
	{
		var copy = (T)destination.AddComponent(typeof(T));
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			field.SetValue(copy, field.GetValue(original));
		}
		return copy;
	}
}

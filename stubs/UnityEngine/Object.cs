// Stand-in for the Unity engine's Object: names, cloning, destruction and lookup of scene objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Clones a GameObject with its components and children; a component is cloned with its
		/// whole GameObject and the clone's matching component is returned.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
			GameObject clone = GameObject.Clone(source, null);
			if (component == null)
				return (T)(Object)clone;
			return (T)(Object)clone.components[source.components.IndexOf(component)];
		}

		public static void Destroy(Object o)
		{
			var component = o as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				component.OnDestroyed();
			}
			else if (o is GameObject)
			{
				((GameObject)o).DestroyHierarchy();
			}
		}

		/// <summary>
		/// Active objects only: anything under an inactive parent is not found.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (var c in go.components)
					if (c is T)
						found.Add((T)(Object)c);
			}
			return found.ToArray();
		}
	}
}

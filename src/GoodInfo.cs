using System;
using UnityEngine;

/// <summary>
/// A good of the shop: a dog with its stats and traits, or a power.
/// </summary>
[Serializable]
public class GoodInfo
{
	public string id;
	public string name;
	public GameObject prefab;
	public float speed;
	public int health;
	public float debufInfluence;
	public string trait;
	public string secondaryTrait;

	public string Name
	{
		get { return name; }
	}
}

using System;
using UnityEngine;

/// <summary>
/// A step of a tutorial: where it starts and the power it gives.
/// </summary>
[Serializable]
public class TutorialObjective
{
	public string type;
	public GameObject startCheckpoint;
	public string powerType;
}

using System;
using System.Collections.Generic;

[Serializable]
public class Tutorial
{
	public int worldIndex;
	public int levelIndex;
	public bool preSelectedPower;
	public List<TutorialObjective> objectives;
}

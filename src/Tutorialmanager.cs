using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorials by world and level index; the started one and its current objective, at first
/// its first one.
/// </summary>
public class Tutorialmanager : MonoBehaviour
{
	public List<Tutorial> tutorials;

	private Tutorial _tutorial;
	private TutorialObjective _objective;

	public bool CheckTutorial(int worldIndex, int levelIndex)
	{
		return Find(worldIndex, levelIndex) != null;
	}

	public void StartTutorial(int worldIndex, int levelIndex)
	{
		_tutorial = Find(worldIndex, levelIndex);
		_objective = _tutorial.objectives.Count > 0 ? _tutorial.objectives[0] : null;
	}

	public Tutorial GetTutorial()
	{
		return _tutorial;
	}

	public void StartObjective(string type)
	{
		_objective = _tutorial.objectives.Find(o => o.type == type);
		Debug.Log("Tutorial > objective " + type);
	}

	public TutorialObjective GetCurrentObjective()
	{
		return _objective;
	}

	private Tutorial Find(int worldIndex, int levelIndex)
	{
		return tutorials.Find(t => t.worldIndex == worldIndex && t.levelIndex == levelIndex);
	}
}

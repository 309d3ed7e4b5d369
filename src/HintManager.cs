using UnityEngine;

/// <summary>
/// The tap hint shown before the run.
/// </summary>
public class HintManager
{
	public bool shown;

	public void Show()
	{
		shown = true;
	}

	public void Hide()
	{
		shown = false;
	}
}

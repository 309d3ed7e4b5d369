using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one of its screens, each named after its ToggleUIObjects value, and hides the others.
/// </summary>
public class ScreenSwitcher : MonoBehaviour
{
	public List<GameObject> screens;

	public void ToggleScreen(ToggleUIObjects screen)
	{
		foreach (var item in screens)
		{
			item.SetActive(item.name == screen.ToString());
		}
	}
}

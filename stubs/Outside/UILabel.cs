// Stand-in for NGUI's UILabel: a component holding its text.
using UnityEngine;

public class UILabel : Component
{
	public string text;
}

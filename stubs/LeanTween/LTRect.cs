// Stand-in for LeanTween's LTRect, written from MainMenuScript's calls: a rect built from its corner and size.
using UnityEngine;

public class LTRect
{
	public Rect rect;

	public LTRect(float x, float y, float width, float height)
	{
		rect = new Rect(x, y, width, height);
	}
}

using UnityEngine;

/// <summary>
/// Scales a rect laid out for 1280x800, the layout size that Loading.setGUIScale names, to the
/// current screen.
/// </summary>
public class ScaleController
{
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		float scaleX = Screen.width / 1280f;
		float scaleY = Screen.height / 800f;
		return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}
}

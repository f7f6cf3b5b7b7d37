// Stand-in for the Unity engine (not Unity's code): GUI textures and texts, the immediate-mode GUI,
// textures and materials. Nothing is drawn: the GUI records what each frame would draw.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		/// <summary>Screen pixels, origin bottom left: the viewport position plus the inset, grown by the scale.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
	}

	/// <summary>Rects are in GUI space: origin top left.</summary>
	public static class GUI
	{
		/// <summary>What OnGUI drew in the last frame, one line an item.</summary>
		public static List<string> drawn = new List<string>();
		public static Matrix4x4 matrix = Matrix4x4.Scale(new Vector3(1f, 1f, 1f));

		private static bool Inside(Rect position)
		{
			return position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		private static string Named(Texture image)
		{
			return image == null ? "(none)" : image.name;
		}

		/// <summary>True on the frame the mouse is let go inside the rect.</summary>
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			drawn.Add("button " + position + " " + Named(image));
			return Input.GetMouseButtonUp(0) && Inside(position);
		}

		/// <summary>True on every frame the mouse is held inside the rect.</summary>
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style)
		{
			drawn.Add("repeatbutton " + position + " " + Named(image));
			return Input.GetMouseButton(0) && Inside(position);
		}

		public static void Label(Rect position, string text)
		{
			Label(position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add("label " + position + " " + text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + position + " " + Named(image) + (matrix.angle != 0f ? " rotated " + matrix.angle.ToString("0.#") : ""));
		}

		public static void BeginGroup(Rect position)
		{
			drawn.Add("group " + position);
		}

		public static void EndGroup()
		{
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix.angle += angle;
		}
	}
}

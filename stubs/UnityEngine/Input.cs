// Stand-in for the Unity engine (not Unity's code): mouse, keys and touches, which the host sets
// between frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape, LeftArrow, RightArrow, UpArrow, DownArrow, PageUp, PageDown, A, G, T
	}

	public enum TouchPhase
	{
		Began, Moved, Ended, Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;
		private static bool mouse, mouseBefore;
		private static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse && mouseBefore; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }

		/// <summary>Unity's key names, such as "page up" or "g".</summary>
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }

		/// <summary>"Horizontal": -1 while the left arrow is held, 1 for the right arrow.</summary>
		public static float GetAxis(string axisName)
		{
			return axisName != "Horizontal" ? 0f : (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
		}

		public static KeyCode Key(string name)
		{
			return Enum.Parse<KeyCode>(name.Replace(" ", ""), true);
		}

		/// <summary>For the host: the mouse's place and whether its left button is down for the next frame.</summary>
		public static void SetMouse(Vector3 position, bool down)
		{
			mousePosition = position;
			mouse = down;
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		internal static void EndFrame()
		{
			mouseBefore = mouse;
			keysBefore = new HashSet<KeyCode>(keys);
		}
	}
}

// Stand-in for the Unity engine (not Unity's code): the player loop that runs one frame at a time,
// and the scene table through which Application.LoadLevel asks the host to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		private const float frameTime = 1f / 30f;

		/// <summary>The host's builder for each scene name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal static string pendingLevel;
		internal static List<Invocation> invokes = new List<Invocation>();
		private static List<Routine> routines = new List<Routine>();

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		internal class Routine
		{
			public IEnumerator body;
			public float resumeAt;
		}

		/// <summary>Start, FixedUpdate, Update, due Invokes and coroutines, OnGUI, then a requested level load.</summary>
		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] live = Live();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && IsLive(mb))
				{
					mb.started = true;
					mb.Call("Start");
				}
			if (Time.timeScale > 0f)
				Send(live, "FixedUpdate");
			Send(live, "Update");
			foreach (Invocation inv in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				if (inv.repeat > 0f)
					inv.due += inv.repeat;
				else
					invokes.Remove(inv);
				inv.target.Call(inv.method);
			}
			foreach (Routine r in routines.Where(r => r.resumeAt <= Time.time).ToArray())
			{
				routines.Remove(r);
				Step(r);
			}
			GUI.drawn.Clear();
			Send(Live(), "OnGUI");
			Input.EndFrame();
			if (pendingLevel != null)
				LoadPending();
		}

		internal static void Step(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
			routines.Add(r);
		}

		private static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			if (!scenes.TryGetValue(level, out Action build))
			{
				Debug.Log("Level '" + level + "' couldn't be loaded because it is not in the scene table");
				return;
			}
			GameObject.scene.Clear();
			invokes.Clear();
			routines.Clear();
			Application.loadedLevelName = level;
			build();
		}

		private static MonoBehaviour[] Live()
		{
			return GameObject.scene.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled).ToArray();
		}

		private static bool IsLive(MonoBehaviour mb)
		{
			return mb.enabled && mb.gameObject.activeInHierarchy && GameObject.scene.Contains(mb.gameObject);
		}

		private static void Send(MonoBehaviour[] live, string message)
		{
			foreach (MonoBehaviour mb in live)
				if (mb.started && IsLive(mb))
					mb.Call(message);
		}
	}
}

// The example that does the host's (Unity's) part: it registers the scene table (Scenes.cs), starts
// at the Menu scene, and reads one command a line; each command sets the input and runs frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.SetOut(new RepeatFilter(Console.Out));
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel("Menu");
		PlayerLoop.Frame();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.Frame();
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>"X Y" in screen pixels (origin bottom left), or the middle of the named object's GUI texture or box.</summary>
	private static Vector3 Point(string[] w)
	{
		if (w.Length > 2)
			return new Vector3(Number(w[1]), Number(w[2]), 0f);
		GameObject go = GameObject.Find(w[1]);
		if (go == null)
			throw new ArgumentException("no active object named " + w[1]);
		if (go.guiTexture == null)
			return go.transform.position;
		Rect r = go.guiTexture.GetScreenRect();
		return new Vector3(r.center.x, r.center.y, 0f);
	}

	private static GameObject Named(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			case "tap":
				Input.SetMouse(Point(w), true);
				Frames(1);
				Input.SetMouse(Input.mousePosition, false);
				Frames(1);
				break;
			case "hold":
				Input.SetMouse(Point(w), true);
				Frames(1);
				break;
			case "release":
				Input.SetMouse(Input.mousePosition, false);
				Frames(1);
				break;
			case "key":
				Input.SetKey(Input.Key(w[1]), true);
				Frames(1);
				Input.SetKey(Input.Key(w[1]), false);
				Frames(1);
				break;
			case "holdkey":
			case "releasekey":
				Input.SetKey(Input.Key(w[1]), w[0] == "holdkey");
				Frames(1);
				break;
			case "swipe":
				Swipe(new Vector2(Number(w[1]), Number(w[2])), new Vector2(Number(w[3]), Number(w[4])), Number(w[5]));
				break;
			case "wait":
				Frames((int)Math.Ceiling(Number(w[1]) * 30f));
				break;
			case "hit":
				Hit(Named(w[1]));
				break;
			case "trigger":
				Named(w[1]).SendMessage("OnTriggerEnter", Named(w[2]).GetComponent<Collider>());
				Frames(1);
				break;
			case "answer":
				MobileNativeDialog.Answer(Enum.Parse<MNDialogResult>(w[1], true));
				Frames(1);
				break;
			case "prefs":
				Console.WriteLine(File.Exists(PlayerPrefs.path) ? File.ReadAllText(PlayerPrefs.path).TrimEnd() : "(no prefs)");
				break;
			case "look":
				foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled))
					Console.WriteLine("guitexture " + t.name + " " + t.GetScreenRect());
				foreach (string drawn in GUI.drawn)
					Console.WriteLine("gui " + drawn);
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	/// <summary>One touch: it begins at from, moves over the seconds given, and ends at to.</summary>
	private static void Swipe(Vector2 from, Vector2 to, float seconds)
	{
		int frames = Math.Max(2, (int)Math.Ceiling(seconds * 30f));
		for (int i = 0; i < frames; i++)
		{
			float t = i / (frames - 1f);
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new[] { new Touch { fingerId = 1, position = from + new Vector2((to.x - from.x) * t, (to.y - from.y) * t), phase = phase } };
			Frames(1);
		}
		Input.touches = new Touch[0];
	}

	/// <summary>The bus (the scene's rigidbody) collides with the object, then leaves it.</summary>
	private static void Hit(GameObject other)
	{
		GameObject bus = UnityEngine.Object.FindObjectsOfType<Rigidbody>().First().gameObject;
		Collision collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { thisCollider = bus.GetComponent<Collider>() } } };
		bus.SendMessage("OnCollisionEnter", collision);
		Frames(1);
		bus.SendMessage("OnCollisionExit", collision);
		Frames(1);
	}

	/// <summary>Prints a line that repeats the one before only as a count, as a console would collapse it.</summary>
	private class RepeatFilter : StringWriter
	{
		private readonly TextWriter output;
		private string last;
		private int repeats;

		public RepeatFilter(TextWriter output)
		{
			this.output = output;
		}

		public override void WriteLine(string value)
		{
			if (value == last)
			{
				repeats++;
				return;
			}
			if (repeats > 0)
				output.WriteLine("  (repeated " + repeats + " more times)");
			output.WriteLine(value);
			output.Flush();
			last = value;
			repeats = 0;
		}
	}
}

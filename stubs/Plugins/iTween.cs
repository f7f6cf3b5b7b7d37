// Stand-in for the iTween tween library (not its code): MoveTo and ScaleTo move the given axes of an
// object's position or localScale, linearly in game time, after "delay" and over "time" seconds;
// "LoopType" "pingPong" goes forth and back without end; when done, the method named "onComplete"
// is called on "onCompleteTarget". FadeTo only waits out its time: nothing is drawn.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Hashtable args;
	private string kind;
	private float elapsed;
	private bool begun;
	private Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }

	private static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
	}

	private float Number(string key)
	{
		return args[key] == null ? 0f : Convert.ToSingle(args[key]);
	}

	private Vector3 Value
	{
		get { return kind == "scale" ? transform.localScale : transform.position; }
		set
		{
			if (kind == "scale")
				transform.localScale = value;
			else if (kind == "move")
				transform.position = value;
		}
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay"), time = Number("time");
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Value;
			to = new Vector3(args["x"] == null ? from.x : Number("x"), args["y"] == null ? from.y : Number("y"), args["z"] == null ? from.z : Number("z"));
		}
		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if ("pingPong".Equals(args["LoopType"] as string, StringComparison.OrdinalIgnoreCase))
		{
			t %= 2f;
			Value = Vector3.Lerp(from, to, t > 1f ? 2f - t : t);
			return;
		}
		Value = Vector3.Lerp(from, to, t);
		if (t < 1f)
			return;
		enabled = false;
		if (args["onComplete"] is string method)
			((args["onCompleteTarget"] as GameObject) ?? gameObject).SendMessage(method);
	}
}

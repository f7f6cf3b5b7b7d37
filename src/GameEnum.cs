/*
 * Shared static strings that any script can read, or reassign since none are readonly; Start does
 * nothing.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {

	public static string Score = "Score";
	public static string LevelsUnlocked = "LevelsUnlocked";
	/// <summary>
	/// Callers get the string value, not the field name.
	/// </summary>
	public static string Bus2unlocked = "bike1data";
	public static string Bus3unlocked = "bike2data"; 
	public static string Bus4unlocked = "bike3data"; 
	public static string Bus5unlocked = "bike4data"; 
	public static string time = "";
	public static string NoAds = "NoAds";
	public static string gplusclicked ="false"; 
	
	void Start () {

	}
}

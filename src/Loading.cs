/*
 * Shows a loading bar and then loads the scene named in the static levelName. Update eases
 * progress toward 1, while OnGUI draws the bar and stores progress as a percentage in proStatus.
 * Update reads proStatus to decide when to switch scenes.
 */
using System;
using UnityEngine;

public class Loading : MonoBehaviour
{
	public GUITexture LoadingBG;
	public static string levelName = string.Empty;
	private float progress;
	private float endProgress;
	public GUIStyle fontStyle;
	public Texture[] LoadingBar;
	public static int levelnumber;
	public int x;
	public int y;
	private int proStatus;
	private static Vector3 guiScale;
	private void Start()
	{
		this.proStatus = 0;
		this.endProgress = 1f;
		this.LoadingBG.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.fontStyle.fontSize = 35;
		this.fontStyle.normal.textColor = Color.white;
	}
	private void ChangeScene()
	{
		Application.LoadLevel(Loading.levelName);
	}
	private void Update()
	{
		this.progress = Mathf.Lerp(this.progress, this.endProgress, Time.deltaTime * 0.8f);
		if (this.proStatus > 99)
		{
			this.ChangeScene();
		}
	}
	private void OnGUI()
	{
		// Until the first bar texture is set, nothing is drawn and proStatus never updates, so the
		// scene never changes.
		if (this.LoadingBar[0] == null)
		{
			return;
		}
		Loading.setGUIScale();
		Debug.Log("Loading");
		GUI.DrawTexture(new Rect(448f, 650f, 450f, 30f), this.LoadingBar[0]);
		// The group clips the fill texture: at progress 0.5 it is 225 wide, showing half the bar.
		GUI.BeginGroup(new Rect(448f, 650f, 450f * this.progress, 30f));
		GUI.DrawTexture(new Rect(0f, 0f, 450f, 30f), this.LoadingBar[1]);
		GUI.EndGroup();
		// Convert.ToInt16 rounds, so proStatus passes 99 once progress reaches about 0.995. Lerp
		// only approaches 1, so this threshold is what ends the wait.
		this.proStatus = Convert.ToInt16(this.progress * 100f);
		GUI.Label(new Rect(582f, 589f, 100f, 100f), "Loading...", this.fontStyle);
	}
	public static void setGUIScale()
	{
		// On a 1920x1080 screen the scale is 1.5 by 1.35, stretching the fixed 1280x800 layout to
		// fill it.
		Loading.guiScale = new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f);
		GUI.matrix = Matrix4x4.Scale(Loading.guiScale);
	}
}

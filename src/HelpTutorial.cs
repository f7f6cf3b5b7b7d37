/*
 * Runs an on-screen driving tutorial that shows one hint texture at a time and persists
 * completion. Start resets the shared static flags, finds the hint GUITextures by name,
 * repositions them at the screen origin through ScaleController and starts iTween scale animations
 * on most of them. OnGUI enables the entry of Controls chosen by the static number and hides the
 * one before it, until the saved FinishTutorial preference equals 1. Update passes held
 * left-button positions to MovementControl, which ends the tutorial when the close texture is
 * pressed while DriveSafe is set.
 */
using UnityEngine;

public class HelpTutorial : MonoBehaviour
{
	GUITexture accelerate;
	GUITexture breakControl;
	GUITexture gear;
	GUITexture reverse;
	GUITexture steering;
	GUITexture cameraAngle;
	GUITexture topCameraAngle;
	
	GUITexture acc;
	GUITexture clockWiseCameraAngle;
	GUITexture AntiClockWiseCameraAngle;
	
	GUITexture health;
	public GUITexture driveSafe;
	
	GUITexture closeBtn;
	
	public GameObject[] Controls;
	
	/// <summary>
	/// Index into Controls for the hint currently shown; being static, it is shared by every
	/// instance and survives scene loads, so Start sets it back to 0.
	/// </summary>
	public static int number;
	
	
	public static bool MoreCamAngle;
	public static bool TopView;
	public static bool RotatClockwise;
	public static bool RotateAntiClockwise;
	public static bool OnlyOnce;
	public static bool onetime;
	public static bool doonce1;
	public static bool finishOnce;
	
	
	public static bool Accelerate;
	public static bool Break;
	public static bool Steering;
	public static bool Gear;
	public static bool DoOnce;
	public static bool Reverse;
	public static bool finishTutorial;
	public static bool GearUp;
	public static bool showHealth;
	
	/// <summary>
	/// Gate for the close button: MovementControl acts only while this is true and clears it
	/// itself.
	/// </summary>
	public static bool DriveSafe;
	
	public static bool gearWithAccel;
	public static bool dragDownOnce;
	public static bool dragUpOnce;
	public static bool checkOnce;
	public static bool checkOnce1;

	
	void Start()
	{
		number = 0;
		DoOnce = false;
		dragDownOnce = false;
		dragUpOnce = false;
		doonce1 = false;
		OnlyOnce = false;
		onetime = false;
		checkOnce = false;
		MoreCamAngle = true;
		finishOnce = false;
		acc = GameObject.Find("Accelerate1").guiTexture;
		SetToScaleController(acc);
		
		accelerate = GameObject.Find ("Accelerate").guiTexture;
		SetToScaleController(accelerate);
		breakControl = GameObject.Find ("Break").guiTexture;
		SetToScaleController(breakControl);
		gear = GameObject.Find ("Gear").guiTexture;
		SetToScaleController(gear);
		reverse = GameObject.Find ("Reverse").guiTexture;
		SetToScaleController(reverse);
		health = GameObject.Find ("Health").guiTexture;
		SetToScaleController(health);
		steering = GameObject.Find ("Steeing").guiTexture;
		SetToScaleController(steering);
		cameraAngle = GameObject.Find ("CameraAngle").guiTexture;
		SetToScaleController(cameraAngle);
		topCameraAngle = GameObject.Find ("TopCameraAngle").guiTexture;
		SetToScaleController(topCameraAngle);
		clockWiseCameraAngle = GameObject.Find ("RotateClockwise").guiTexture;
		SetToScaleController(clockWiseCameraAngle);
		AntiClockWiseCameraAngle= GameObject.Find ("RotateAntiClockwise").guiTexture;
		SetToScaleController(AntiClockWiseCameraAngle);
		driveSafe = GameObject.Find ("DriveSafe").guiTexture;
		SetToScaleController(driveSafe);
		
		closeBtn = GameObject.Find ("Close").guiTexture;
		SetToScaleController(closeBtn);
		
		// Each call scales x and y toward 0.05 over 0.8 seconds with linear easing and no delay,
		// and passes pingPong under the LoopType key.
		iTween.ScaleTo(accelerate.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		
		iTween.ScaleTo(acc.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0,"easetype","linear","LoopType","pingPong"));
		iTween.ScaleTo(breakControl.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		iTween.ScaleTo(steering.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		iTween.ScaleTo(gear.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		
		iTween.ScaleTo(cameraAngle.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		iTween.ScaleTo(topCameraAngle.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		iTween.ScaleTo(clockWiseCameraAngle.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		iTween.ScaleTo(AntiClockWiseCameraAngle.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		
		iTween.ScaleTo(reverse.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		iTween.ScaleTo(health.gameObject,iTween.Hash("x",0.05,"y",0.05,"time",0.8,"delay",0, "easetype", "linear","LoopType", "pingPong"));
		
		
		// Calls ShowControls at once and then every 4 seconds until OnGUI cancels it after the
		// tutorial is finished.
		InvokeRepeating("ShowControls", 0.0f, 4);
		
	}
	
	void Update()
	{
		// GetMouseButton stays true on every frame the button is held, so MovementControl can run
		// many times per press.
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	void SetToScaleController(GUITexture guiObject)
	{
		// Keeps the existing width and height but sets x and y to 0 before
		// ScaleController.scaledRect converts the rectangle.
		guiObject.pixelInset = ScaleController.scaledRect( 0.0f,0.0f ,guiObject.pixelInset.width,guiObject.pixelInset.height);
	}
	
	void OnGUI()
	{
		if(PlayerPrefs.GetInt("FinishTutorial") == 1)
		{
			// OnGUI can run several times per frame, so finishOnce makes the hide and cancel
			// happen a single time.
			if(!finishOnce)
			{
				Controls[number].GetComponent<GUITexture>().enabled = false;
				CancelInvoke("ShowControls");
				finishOnce = true;
			}
		}
		else 
		{
			// For example, when number is 2, Controls[1] is hidden and Controls[2] shown; at 0
			// there is no previous entry, and the check avoids index -1.
			if(number != 0)
			{
				Controls[number-1].GetComponent<GUITexture>().enabled = false;
			}
			Controls[number].GetComponent<GUITexture>().enabled = true;
		}
	}
	
	
	void MovementControl(Vector2 position)
	{
		// GetScreenRect and mousePosition both use screen pixels with the origin at the bottom
		// left, so the point can be tested directly.
		if(closeBtn.GetScreenRect().Contains(position) && DriveSafe)
		{
			Debug.Log("move");
			Steering = false;
			DriveSafe = false;
			newsmoothfollow.ResetTimer();
			// Saved in PlayerPrefs, so on a later run OnGUI takes the finished branch at once and
			// hides Controls[0].
			PlayerPrefs.SetInt("FinishTutorial",1);
		   finishTutorial = true;
			MoreCamAngle = false;
			RotatClockwise=false;
			RotateAntiClockwise = false;
			Reverse = false;
		}
	}
	
	/// <summary>
	/// Target of the repeating invoke set up in Start and cancelled in OnGUI; its body is empty.
	/// </summary>
	void ShowControls()
	{
	}
}	

using UnityEngine;

public class TruckSelectionButtons : MonoBehaviour {

	GUIStyle textStyle = new GUIStyle();

	GUITexture unlockBus;
	/// <summary>
	/// Static, so the count survives scene reloads within a session; each Start without an unlock
	/// adds one, and on the third the popup shows and the count restarts at 0.
	/// </summary>
	public static int unlockBusCount;
	GUITexture tapToSelect;
	GUITexture score;
	GUITexture buyNow;
	public Font scoreFont;
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("UnlockAllBuses") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel") != 1) {
			unlockBusCount++;
		}

		// Runs after the increment, so the popup appears on the third entry into this scene, not
		// the fourth.
		if (unlockBusCount == 3 && PlayerPrefs.GetInt("UnlockAllBuses")!=1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel")!=1) {
			ShowUnlockAllBusesPopup();
			unlockBusCount = 0;
		}


		// unlockBus is only assigned here; MovementControl repeats this same check before using
		// it.
		if (PlayerPrefs.GetInt ("UnlockAllBuses") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel")!=1) {
				unlockBus = GameObject.Find ("UnlockAllBus").guiTexture;
				SetToScaleController (unlockBus);
				// Pulses the unlock button's scale back and forth for as long as it is shown.
				iTween.ScaleTo (unlockBus.gameObject, iTween.Hash ("x", 0.05, "y", 0.05, "time", 0.8, "delay", 0, "easetype", "linear", "LoopType", "pingPong"));

		}
			if (PlayerPrefs.GetInt ("UnlockAllBuses")==1 || PlayerPrefs.GetInt ("UnlockAllBusAndLevel")==1) {
				GameObject.Find ("UnlockAllBus").SetActive (false);
		}

			tapToSelect = GameObject.Find ("TapToSelect").guiTexture;
			SetToScaleController (tapToSelect);
			score = GameObject.Find ("score").guiTexture;
			SetToScaleController (score);


	}
	
	// Update is called once per frame
	void Update () {
		// Fires on release of the primary button or touch, not on press.
		if (Input.GetMouseButtonUp(0))
		{
			MovementControl(Input.mousePosition );
		}

	}
	void ShowUnlockAllBusesPopup()
	{
		// Yes or No comes back through OnComplete to OnDialogClose.
		var dialog = new MobileNativeDialog("Unlock All Buses", "Do you want to Unlock All Buses?");
		dialog.OnComplete += OnDialogClose;
		Debug.Log ("unlock buses");
		
	}
	void OnGUI()
	{	
		// Integer division: a 1280-wide screen gives size 36.
		textStyle.fontSize = Screen.width/35;
		textStyle.normal.textColor = Color.white;
		textStyle.font = scoreFont;

		// Reads the saved score from PlayerPrefs on every GUI pass, placed by screen proportion.
		GUI.Label (new Rect(Screen.width/1.18f, Screen.height/7.2f,200f,100f), PlayerPrefs.GetInt(gameEnum.Score).ToString(), textStyle);
	}
	void SetToScaleController(GUITexture guiObject)
	{
		
		// Resets the inset origin to 0,0 while keeping its current width and height.
		guiObject.pixelInset = ScaleController.scaledRect( 0, 0,guiObject.pixelInset.width,guiObject.pixelInset.height);


	}	
	void MovementControl(Vector2 position)
	{

		if (PlayerPrefs.GetInt ("UnlockAllBuses") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel")!=1) {
				if (unlockBus.GetScreenRect ().Contains (position)) {
						Debug.Log ("Unlock All Buses");
						// Buys the same product as the popup's Yes answer.
						GoogleIAB.purchaseProduct (MTSInApps.Instance.allSkus [1]);
				}
		}
		
	}
	private void OnDialogClose(MNDialogResult result)
	{
		// Results other than YES and NO do nothing.
		switch(result) 
		{
		case MNDialogResult.YES:
			GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[1]);
			Debug.Log("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}
}

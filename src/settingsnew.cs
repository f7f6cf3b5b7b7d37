/*
 * Builds a Unity screen from named GUITexture objects. Start finds each one, sizes its pixel inset
 * from the screen dimensions, and animates it into place with iTween fades, scales and moves.
 * Update then handles input: Escape (or Left Arrow, but only in the editor) loads the "Menu"
 * scene. A left-button release sends the pointer position to MovementControl, which hit-tests the
 * home and mgames textures. Those fields stay null until Start has run.
 */
using UnityEngine;
using System;
using System.Linq;

public class settingsnew : MonoBehaviour  {

	private GUITexture background;
	private GUITexture vehicle;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture facebook;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture mute;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture setting;
	private GUITexture lvltext;
	private GUITexture gplus;
	private GUITexture copyright;
    private GUITexture bribevia;
	
	/// <summary>
	/// Each tween reads only one component of these vectors: x for setting and lvltext, y for the
	/// rest.
	/// </summary>
	private Vector3 _titlePos = new Vector3 (0.08f, 0.25f, 1.0f);
	private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.05f, 1.0f);
	private Vector3 _homepos = new Vector3 (0.6f, 0.1f, 1.5f);
	private Vector3 _retrypos = new Vector3 (0.23f, 0.388f, 1.0f);
	private Vector3 _mgamespos = new Vector3 (0.3f, 0.1f, 1.5f);
	private Vector3 _mutepos = new Vector3 (0.45f, 0.1f, 1.5f);
	private Vector3 _settingpos = new Vector3 (0.15f, 0.38f, 1.0f);
	private Vector3 _lvlcomtxtpos = new Vector3 (0.45f, 0.55f, 1.0f);
	private Vector3 _lvltxtpos = new Vector3 (0.45f, 0.75f, 1.0f);
	private Vector3 _achpos = new Vector3 (0.64f, 0.7f, 1.0f);
	private Vector3 _lboardpos = new Vector3 (0.88f, 0.7f, 1.0f);
	private Vector3 _googlepos = new Vector3 (0.69f, 0.71f, 1.0f);
	private Vector3 _gplusPos = new Vector3 (-0.1f, 0.38f, 1.0f);
    private Vector3 _timuzpos = new Vector3(0.64f, 0.35f, 1.0f);
    private Vector3 _copypos = new Vector3(0.64f, 0.02f, 1.0f);

	
	private bool mgamesclicked;



	void Start () {

		// GameObject.Find returns null when no object has the name, so a renamed or missing scene
		// object makes the .guiTexture access throw here.
		background = GameObject.Find ("BG").guiTexture;
		background.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        vehicle = GameObject.Find ("vehicle").guiTexture;
		// Screen.width / 2 is integer division while Screen.height / 1.3f is float; at 1280 x 720
		// this gives 640 x about 553.8.
		vehicle.pixelInset = new Rect(0f, 0f, Screen.width / 2, Screen.height / 1.3f);
		title = GameObject.Find("title").guiTexture;
		// Integer divisions: at 1280 wide, 1280 / 9 = 142 and 1280 / 10 = 128, so the title inset
		// is 142 x 128.
		title.pixelInset = new Rect(0f, 0f, Screen.width / 9, Screen.width / 10);
		mute = GameObject.Find("mute").guiTexture;
		// Mute, home and mgames keep the width and height their insets already have and pass them
		// through ScaleController.scaledRect at origin 0,0, instead of deriving them from Screen
		// here.
		SetToScaleController(mute);
		home = GameObject.Find("home").guiTexture;
		SetToScaleController(home);
		mgames = GameObject.Find("mgames").guiTexture;
		SetToScaleController(mgames);
		setting = GameObject.Find ("setting").guiTexture;
		setting.pixelInset = new Rect(0f, 0f, Screen.width /13, Screen.width/15);
	
		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect(0f, 0f, Screen.width / 1.35f, Screen.height / 1.1f);

		lvlcomtext = GameObject.Find("lvltext").guiTexture;
		lvlcomtext.pixelInset = new Rect(0f, 0f,Screen.width / 4, Screen.width / 10);
		lvltext = GameObject.Find ("leveltext").guiTexture;
		lvltext.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 24);
	

		lboard = GameObject.Find("lBorad").guiTexture;
		// The 9.5f divisor makes this a float width: 1280 / 9.5 is about 134.7, while the height,
		// 720 / 4, is the integer 180.
		lboard.pixelInset = new Rect(0f, 0f, Screen.width / 9.5f, Screen.height / 4);

		google = GameObject.Find ("google").guiTexture;
		google.pixelInset = new Rect(0f, 0f, Screen.width/5, Screen.height / 12);

		achiev = GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset = new Rect(0f, 0f, Screen.width / 9.5f, Screen.height / 4);
		gplus = GameObject.Find("gplus").guiTexture;
		gplus.pixelInset = new Rect(0f, 0f, Screen.width / 13, Screen.width / 14);

		copyright = GameObject.Find("copyright").guiTexture;
		copyright.pixelInset = new Rect(0f, 0f, Screen.width/3, Screen.width / 17);

        bribevia = GameObject.Find("webaddress").guiTexture;
        bribevia.pixelInset = new Rect(0f, 0f, Screen.width / 4, Screen.width / 12);
		// The background and title tweens start at once, with the title fade 0.2 s late. Every
		// tween from lvlcombox onward waits 1 s, so the panels and buttons arrive after the title
		// has settled.
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", .5, "delay", 0, "easetype", "easeincubic"));
        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
        // Only y is given, so the title keeps its current x while it springs to 0.25.
        iTween.MoveTo(title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", .50, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject, iTween.Hash("y", _homepos.y, "time", 1.5, "delay", 1, "easetype", "easeOutQuint")); 
		iTween.MoveTo(mute.gameObject, iTween.Hash("y", _mutepos.y, "time", 1.5, "delay", 1, "easetype", "easeOutQuint")); 

		iTween.MoveTo(mgames.gameObject, iTween.Hash("y", _mgamespos.y, "time", 1.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(setting.gameObject, iTween.Hash("x", _settingpos.x, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.FadeTo(lvlcomtext.gameObject, iTween.Hash("alpha", 1, "time",.5, "delay",1, "easetype","easeincubic"));
		// Runs a second fade on the background to full alpha, starting after the 1 s delay shared
		// with the other panels.
		iTween.FadeTo (background.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 1, "easetype", "easeincubic"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("x", _lvltxtpos.x, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject, iTween.Hash("y", _lboardpos.y, "time", .5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("y", _googlepos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject, iTween.Hash("y", _achpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(gplus.gameObject, iTween.Hash("y", _gplusPos.y, "time", 1, "delay", 1, "easetype", "EaseInOutElastic"));
        iTween.MoveTo(bribevia.gameObject, iTween.Hash("y", _timuzpos.y, "time", .5,"delay",1, "easetype", "easeOutQuint"));
		iTween.MoveTo(copyright.gameObject, iTween.Hash("y", _copypos.y, "time", 0.8f,"delay",1, "easetype", "EaseInOutElastic"));
		
	}

	void fbShareSuccess(){
		Debug.Log ("Shared Successfully");

	}

	void SetToScaleController(GUITexture guiObject){

			// Takes the inset the texture already has. Calling this twice would feed an already
			// scaled rect back in.
			guiObject.pixelInset = ScaleController.scaledRect (0, 0,guiObject.pixelInset.width,guiObject.pixelInset.height);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// The Left Arrow alternative is honoured only when Application.isEditor is true. In a
		// build, only Escape returns to "Menu".
		if (Input.GetKeyDown (KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown (KeyCode.LeftArrow))) {
			Application.LoadLevel("Menu");
		}
		// Acts on button release, not press, so a click is handled once when the pointer is let
		// go.
		if (Input.GetMouseButtonUp (0)) {
			Vector2 position = Input.mousePosition;
			MovementControl (position);
			
		} 
	}


	/// <summary>
	/// The position is in screen pixels from the bottom-left, the same space GetScreenRect uses.
	/// The two checks are independent, so a point inside both rects would run both branches.
	/// </summary>
	void MovementControl(Vector2 position) {
		
			if (home.GetScreenRect ().Contains (position)) {
				
				Application.LoadLevel ("Menu");
					
			}
		if (mgames.GetScreenRect ().Contains (position)) {
			Debug.Log("more game");
			GameConfigs2015.moreGames();
		} 
	}
}

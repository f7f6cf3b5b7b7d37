/*
 * Runs the level-complete screen. On start it rates the car's finish time into one, two or three
 * stars and a level score, adds that score to the saved total and raises the saved unlocked-level
 * count. It then sizes each GUITexture and slides or fades it into place with iTween, and OnGUI
 * draws the saved total, the level score and gameEnum.time every GUI pass. Clicks are hit-tested
 * against button screen rects in MovementControl. A pressed button gets a short scale tween whose
 * completion callback loads the scene stored in loadLevelName, while Escape returns to level
 * selection at once.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour 
{
	GUITexture background;
	GUITexture completeText;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture star1;
	GUITexture star2;
	GUITexture star3;
	GUITexture scoretxt;
	GUITexture totalscoretxt;
	GUITexture scoretxtbox;
	GUITexture timetxtbox;
	GUITexture totalscoretxtbox;
	GUITexture notSignedIn;

	public Texture2D GsignedIn;


	/// <summary>
	/// Target positions in viewport coordinates; each tween in Start uses only the single x or y
	/// component it names, so the other components here have no effect.
	/// </summary>
	Vector3 _titlePos=new Vector3(0.12f,0.79f,1f);
	Vector3 _lvlconboxpos=new Vector3(0.01f,0.079f,1f);
	Vector3 _homepos=new Vector3(0.61f,0.12f,1f);
	Vector3 _retrypos=new Vector3(0.48f,0.12f,1f);
	Vector3 _mgamespos=new Vector3(0.42f,0.12f,1f);
	Vector3 _nextpos=new Vector3(0.45f,0.28f,1f);
	Vector3 _fbpos=new Vector3(0.73f,0.12f,1f);
	Vector3 _scoretxtpos=new Vector3(0.29f,0.45f,1f);
	Vector3 _totalscoretxtpos=new Vector3(0.58f,0.35f,1f);
	Vector3 _scoretxtboxpos=new Vector3(0.45f,0.43f,1f);
	Vector3 _totalscoretxtboxpos=new Vector3(0.45f,0.43f,1f);
	Vector3 _timetxtboxpos=new Vector3(0.43f,0.52f,1f);
	Vector3 _lvltxtpos=new Vector3(0.06f,0.75f,1f);
	Vector3 _lboardpos=new Vector3(0.2f,0.07f,1f);
	Vector3 _googlepos=new Vector3(0.1f,0.21f,2f);
	Vector3 _achpos=new Vector3(0.12f,0.07f,1f);
	Vector3 _completetextpos=new Vector3(0.2f,0.5f,1f);
	Vector3 _star1pos= new Vector3(0.42f,0.64f,1f);
	Vector3 _star2pos= new Vector3(0.42f,0.64f,1f);
	Vector3 _star3pos= new Vector3(0.42f,0.64f,1f);


	/// <summary>
	/// Starts as the car's current level and is raised by one on each click of the next button.
	/// </summary>
	public static int nextlevel;

	string loadLevelName=string.Empty;

	GUIStyle textStyle=new GUIStyle();

	/// <summary>
	/// Exactly one of these three flags is set by showRating, and Start reads them to pick which
	/// star texture slides in.
	/// </summary>
	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;
	private float _totalSecs;
	private int Score;
	private int levelscore;

	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
	bool scoreDelay;
	public Font scoreFont;

	bool rateUsclicked;
	bool mgamesclicked;
	void Start()
	{
		levelcomplete=true;

		// unlocklevel ends up one past the level just finished, for example level 4 gives 5.
		nextlevel=JControlledCar.currentlevel;
		unlocklevel=nextlevel;
		unlocklevel++;
			// Must run before the score is saved, because it sets levelscore; called later, zero
			// would be added to the total.
			showRating();
		// Adds this level's score to the saved running total each time the screen starts, so
		// replaying a level adds its score again.
		PlayerPrefs.SetInt (gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score)+levelscore);

		Debug.Log("levelcomplete="+gameEnum.time);

		// Only ever raises the saved count: finishing level 2 when 6 is already unlocked leaves 6.
		if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked,unlocklevel);
		}


		background=GameObject.Find("BG").guiTexture;
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);

		completeText=GameObject.Find("completetext").guiTexture;
		// Keeps the inset size set in the scene but rescales it through ScaleController and moves
		// its origin to 0,0.
		SetToScaleController(completeText);

		title=GameObject.Find("title").guiTexture;
		// These insets are instead sized directly as fractions of the screen, so they do not pass
		// through ScaleController.
		title.pixelInset=new Rect(0,0,Screen.width/4 ,Screen.height/10);

		mgames=GameObject.Find("mgames").guiTexture;
		SetToScaleController(mgames);

		next=GameObject.Find("nextlevel").guiTexture;
		SetToScaleController(next);

		home= GameObject.Find("home").guiTexture;
		SetToScaleController(home);

		retry=GameObject.Find("retry").guiTexture;
		SetToScaleController(retry);

		fb=GameObject.Find("fb").guiTexture;
		SetToScaleController(fb);

		lvlcombox=GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);

		scoretxt=GameObject.Find("score").guiTexture;
		scoretxt.pixelInset=new Rect(0,0,Screen.width/7.5f,Screen.width/16);

		totalscoretxt=GameObject.Find("totalscore").guiTexture;
		totalscoretxt.pixelInset=new Rect(0,0,Screen.width/6,Screen.width/18);

		scoretxtbox=GameObject.Find("scorebox").guiTexture;
		scoretxtbox.pixelInset=new Rect(0,0,Screen.width/7,Screen.width/26);

		timetxtbox=GameObject.Find("Time").guiTexture;
		timetxtbox.pixelInset=new Rect(0,0,Screen.width/7,Screen.width/18);

		totalscoretxtbox=GameObject.Find("totalscorebox").guiTexture;
		totalscoretxtbox.pixelInset=new Rect(0,0,Screen.width/7,Screen.width/26);

		lvltext=GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset=new Rect(0,0,Screen.width/2.75f ,Screen.width/20);

		lboard = GameObject.Find ("lBorad").guiTexture;
		SetToScaleController (lboard);

		google = GameObject.Find ("google").guiTexture;
		google.pixelInset = new Rect (0, 0, Screen.width / 5f, Screen.width / 23);

		achiev = GameObject.Find ("Achievements").guiTexture;
		SetToScaleController (achiev);



		star1=GameObject.Find("1star").guiTexture;
		star1.pixelInset=new Rect(0,0,Screen.width/6 ,Screen.height/10);

		star2=GameObject.Find("2star").guiTexture;
		star2.pixelInset=new Rect(0,0,Screen.width/6 ,Screen.height/10);

		star3=GameObject.Find("3star").guiTexture;
		star3.pixelInset=new Rect(0,0,Screen.width/6 ,Screen.height/10);
	

		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1,"time", 1,"delay",0.2,"easetype","easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1,"time", 1,"delay",0.2,"easetype","easeincubic"));

		iTween.ScaleTo (title.gameObject, iTween.Hash ("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1, "delay", 0, "easetype", "easeOutElastic"));

		// Panels and buttons wait one second so they arrive after the title's elastic drop has
		// started.
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",1.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("y",_retrypos.y,"time",1.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",_nextpos.y,"time",1.5 ,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("y",_mgamespos.y,"time",1.5,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",1.5 ,"delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo(scoretxt.gameObject,iTween.Hash("x",_scoretxtpos.x,"time",1,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject,iTween.Hash("x",_totalscoretxtpos.x,"time",1,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (scoretxtbox.gameObject, iTween.Hash ("x", _scoretxtboxpos.x,"time",1,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(timetxtbox.gameObject,iTween.Hash("x",_timetxtboxpos.x,"time",1,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxtbox.gameObject,iTween.Hash("x",_totalscoretxtboxpos.x,"time",1,"delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo (lvltext.gameObject, iTween.Hash ("y", _lvltxtpos.y,"time",0.5,"delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));

		iTween.MoveTo(completeText.gameObject,iTween.Hash("y",_completetextpos.y,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));

		// Only the star texture matching the rating is moved; all three share one target position,
		// so the others stay wherever the scene put them.
		if(draw1Stars)
			iTween.MoveTo(star1.gameObject,iTween.Hash("x",_star1pos.x,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));

		else if(draw2Stars)
		{
			iTween.MoveTo(star2.gameObject,iTween.Hash("x",_star2pos.x,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));
		}

		else if(draw3Stars)
		{
			iTween.MoveTo(star3.gameObject,iTween.Hash("x",_star3pos.x,"time",0.5, "delay", 1, "easetype", "easeOutQuint"));
		}


		// Runs the level-complete page actions 1.5 seconds in, after the delayed slide-in tweens
		// have begun.
		Invoke("waitforad",1.5f);

	}
	
	void SetToScaleController( GUITexture guiObject)
	{
		guiObject.pixelInset= ScaleController.scaledRect(0,0,guiObject.pixelInset.width, guiObject.pixelInset.height);
	}

	void Update()
	{

		if(Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
		
		{
			
			Application.LoadLevel("LEVELSELECTION");


		}
		// Input.mousePosition has a bottom-left origin, the same as GUITexture.GetScreenRect, so
		// the point can be tested directly.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
		}

	}

	void waitforad()
	{
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
	}

	void showRating()
	{

		// Abs lets a negative timer value rate the same as a positive one. Bands: up to 100 gives
		// three stars and 500, over 100 up to 180 gives two stars and 300, over 180 gives one star
		// and 200; for example 150 seconds scores 300.
		_totalSecs =Mathf.Abs( JControlledCar.timeseconds);

		if(_totalSecs>100 && _totalSecs<=180)
		{
			draw2Stars=true;
			levelscore=300;
		}
		else if(_totalSecs>180)
		{
			draw1Stars=true;
				levelscore=200;
		}
		else if(_totalSecs<=100)
		{
			draw3Stars=true;
			levelscore=500;
		}
	}

	void OnGUI()
	{

		// Font size follows screen width with integer division, so a 1280-pixel-wide screen gives
		// 36.
		textStyle.fontSize=Screen.width / 35;
		textStyle.normal.textColor=Color.black;
		
		textStyle.font=scoreFont;
		
		// The total is read from PlayerPrefs on every GUI event, so it already includes the score
		// added in Start.
		GUI.Label(new Rect(Screen.width/1.56f,Screen.height/1.83f,200,100),PlayerPrefs.GetInt(gameEnum.Score).ToString(),textStyle);
		GUI.Label(new Rect(Screen.width/3.0f,Screen.height/1.82f,200,100),levelscore.ToString(),textStyle);
		
		GUI.Label(new Rect(Screen.width/2.15f,Screen.height/2.31f,200,100),gameEnum.time.ToString(),textStyle);
			
	}

	void SetToActiveButton(GameObject gObject, string loadLevel)
	{

		// Shared by all buttons: if a second button is pressed before the first tween completes,
		// the later name is the scene that loads.
		loadLevelName=loadLevel;
		// Shrinks the button briefly, then the second tween restores its scale and, on completion,
		// calls RequestToLoadLevel on this object, so the scene change waits for the press
		// animation.
		iTween.ScaleTo (gObject, iTween.Hash ("x", -0.02, "y", -0.02,"time",0.1,"delay",0.1, "easetype", "easeInOutQuart"));
		iTween.ScaleTo (gObject, iTween.Hash ("x", 0, "y", 0,"time",0.1,"delay",0.2, "easetype", "easeInOutQuart","onComplete","RequestToLoadLevel","onCompleteTarget",gameObject));
		
	}

	void RequestToLoadLevel()
	{
		Application.LoadLevel(loadLevelName);
	}

	void MovementControl(Vector2 position)
	{
		// Independent ifs rather than else-if, so overlapping button rects would fire every
		// matching action on one click.
		if(home.GetScreenRect().Contains(position))
		{
			
			SetToActiveButton(home.gameObject,"Menu");
		}

		if(retry.GetScreenRect().Contains(position))
		{
			
			newsmoothfollow.showbtns=false;
			
			// The Loading scene reads this name, so finishing level 3 and retrying loads "LEVEL3"
			// through it.
			Loading.levelName="LEVEL"+JControlledCar.currentlevel;
			
			SetToActiveButton(retry.gameObject,"Loading");
			
		}
		
		
		if (next.GetScreenRect ().Contains (position))
		{
			
			// Each click raises nextlevel again, and the route goes through Loading to the truck
			// selection scene with cameFromLevelCompeter set.
			nextlevel++;
			newsmoothfollow.showbtns=false;
			selectedBikeData.cameFromLevelCompeter=true;
			
			Loading.levelName="TruckSelection";


			SetToActiveButton(next.gameObject,"Loading");
			
			
		}


		// The more-games and share buttons call out without changing scene or touching
		// loadLevelName.
		if(mgames.GetScreenRect().Contains(position))
		{
			
			Debug.Log("moregames");
			GameConfigs2015.moreGames();
		}
		
		
		if(fb.GetScreenRect().Contains(position))
		{
			
			Debug.Log("Share");
			GameConfigs2015.shareNew();
		}
		
		
	}

}

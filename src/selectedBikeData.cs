/*
 * Runs a bike selection screen. Start finds the scene's GUI textures and texts by name, sizes
 * them, and hides the lock overlays of bikes that PlayerPrefs already marks as owned. On each
 * mouse release, Update first passes the position to move, which handles the purchase locks, the
 * store button and the share button, then raycasts from the main camera to find which bike model
 * was clicked. A purchase needs its lock hit, SelectCar.clickCount at the matching value and the
 * bike not yet owned; it takes the price from the saved score and marks the bike owned under both
 * an int key and a string key, or opens the Store scene when the score is too low. Choosing an
 * owned bike stores its name in the static selectedbike, and goToOtherLevel then loads the next
 * scene.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {

	public static string selectedbike;
	
	private GameObject bus1;
	private GameObject bus2;
	private GameObject bus3;
	private GameObject bus4;
	private GameObject bus5;
	
	private GUITexture bg;
	private GUITexture fb;
	
	private GUITexture flightname;
	private GUITexture flightdetails;
	private GUITexture store;
	
	
	
	private GUIText taptoselect;
	
	private GUIText complete3;
	
	private GUIText complete6;
	
	private GUIText complete9;
	
	private GUIText complete2;
	
	
	private GUITexture fbShareButton;
	
	
	
	private GUITexture unlockthree;
	
	private GUITexture unlockfour;
	
	private GUITexture unlockfive;
	
	private GUITexture unlocktwo;
	
	private int bikesUnlocked;
	
	
	/// <summary>
	/// Reused by every raycast in Update rather than created per click.
	/// </summary>
	RaycastHit hit=new RaycastHit();
	Ray ray=new Ray();
	
	private bool gplusClicked;
	
	/// <summary>
	/// Read and cleared by goToOtherLevel to choose between loading the next level directly and
	/// going through the Loading scene.
	/// </summary>
	public static bool cameFromLevelCompeter;
	
	/// <summary>
	/// Set to the running instance in Start.
	/// </summary>
	public static selectedBikeData mee;
	// Use this for initialization
	void Start () {
		
		bg = GameObject .Find ("BG").guiTexture ;
		
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		store=GameObject.Find("store").guiTexture;

		SetToScaleController(store);

		fb = GameObject .Find ("fbshare").guiTexture ;
		
		fb.pixelInset = new Rect(0,0,Screen.width/3.5f,Screen.width/15);
		
		bus1 = GameObject.Find("Bus1");
		
		bus2 = GameObject.Find("Bus2");
		
		bus3 = GameObject.Find("Bus3");
		
		bus4 = GameObject.Find("Bus4");
		
		bus5 = GameObject.Find("Bus5");
		
		Debug.Log("bus3="+PlayerPrefs.GetString(gameEnum.Bus3unlocked));
		
		// Reset here so the purchase checks in move start from clickCount 0 on each visit to this
		// screen.
		SelectCar.clickCount=0;

		mee = this;
		
		fbShareButton= GameObject.Find ("fbshare").guiTexture;
		
		unlockthree= GameObject.Find ("lock3").guiTexture;
		
		unlockfour= GameObject.Find ("lock4").guiTexture;
		
		unlockfive= GameObject.Find ("lock5").guiTexture;
		
		unlocktwo= GameObject.Find ("lock2").guiTexture;
		
		complete3= GameObject.Find ("complete3").guiText;
		
		complete6= GameObject.Find ("complete6").guiText;
		
		complete9= GameObject.Find ("complete9").guiText;
		
		complete2= GameObject.Find ("complete2").guiText;
		
		
		Debug.Log("Unity**** G+ clicked"+PlayerPrefs.GetString(gameEnum.gplusclicked));
		
		// The share button stays visible unless the string key is exactly "true"; an unset key
		// also shows it.
		if(PlayerPrefs.GetString(gameEnum.Bus2unlocked) == "true")
		{
			fb.gameObject .SetActive (false);
		}
		else
		{
			fb.gameObject .SetActive (true);
		}


		checkBikesLockStatus();
	
	}

	void SetToScaleController(GUITexture guiObject){

		// Rebuilds the inset at origin 0,0 from the texture's current width and height, passed
		// through ScaleController.scaledRect.
		guiObject.pixelInset=ScaleController.scaledRect(0,0,guiObject.pixelInset.width,guiObject.pixelInset.height);

	}
	
	void move(Vector2 position)
	{
		
		// GetInt returns 0 for a missing key, so a bike never bought counts as unowned here.
		if(unlocktwo.GetScreenRect().Contains(position) && SelectCar.clickCount==1 && PlayerPrefs.GetInt("Bus2") != 1)//unlocking bike2 purchase=1000 thalas

		{
			if(PlayerPrefs.GetInt(gameEnum.Score)>=1000)
			{
				Debug.Log("bus1 purchased");

					// Example: a saved score of 1500 passes the 1000 check and becomes 500; a
					// score of 999 loads the Store scene and changes nothing.
					int scoreGot=PlayerPrefs.GetInt(gameEnum.Score);

					PlayerPrefs.SetInt(gameEnum.Score,scoreGot-1000);

					unlocktwo.gameObject.SetActive(false);

					complete2.gameObject.SetActive(false);

					PlayerPrefs.SetInt("Bus2",1);

				PlayerPrefs.SetString(gameEnum.Bus2unlocked,"true");
			}

			else
			{
				Application.LoadLevel("Store");
			}
		}
		
		if(unlockthree.GetScreenRect().Contains(position) && SelectCar.clickCount==2 && PlayerPrefs.GetInt("Bus3") != 1)//unlocking bike3 purchase=2000 thalas
		{
			if(PlayerPrefs.GetInt(gameEnum.Score)>=2000)
			{
				Debug.Log("bus2 purchased");

				int scoreGot=PlayerPrefs.GetInt(gameEnum.Score);

				PlayerPrefs.SetInt(gameEnum.Score,scoreGot-2000);


				PlayerPrefs.SetString(gameEnum.Bus3unlocked,"true");

				PlayerPrefs.SetInt("Bus3",1);

				unlockthree.gameObject.SetActive(false);
				complete3.gameObject.SetActive(false);

			}

			else
			{
				Application.LoadLevel("Store");
			}
		}
		
		// Here the ownership check is nested inside the block rather than placed in the condition,
		// but the purchase outcome is the same as in the other branches.
		if(unlockfour.GetScreenRect().Contains(position) && SelectCar.clickCount==3)//unlockign bike4 purchase=3000 thalas
		{
			Debug.Log("bus3 purchased");

			if(PlayerPrefs.GetInt("Bus4") != 1)
			{
			if(PlayerPrefs.GetInt(gameEnum.Score)>=3000)
			{
				Debug.Log("bus3 purchased");
					int scoreGot=PlayerPrefs.GetInt(gameEnum.Score);

					PlayerPrefs.SetInt(gameEnum.Score,scoreGot-3000);


					PlayerPrefs.SetString(gameEnum.Bus4unlocked,"true");

				PlayerPrefs.SetInt("Bus4",1);

					unlockfour.gameObject.SetActive(false);

					complete6.gameObject.SetActive(false);


			}

			else
			{
			Application.LoadLevel("Store");
			}
			}
		}
		
		if(unlockfive.GetScreenRect().Contains(position) && SelectCar.clickCount==4 && PlayerPrefs.GetInt("Bus5") != 1)//unlocking bike5 purchase=5000 thalas
		{
			if(PlayerPrefs.GetInt(gameEnum.Score)>=5000)
			{
				Debug.Log("bus4 purchased");
					int scoreGot=PlayerPrefs.GetInt(gameEnum.Score);

					PlayerPrefs.SetInt(gameEnum.Score,scoreGot-5000);

					PlayerPrefs.SetString(gameEnum.Bus5unlocked,"true");

					PlayerPrefs.SetInt("Bus5",1);

					unlockfive.gameObject.SetActive(false);

					complete9.gameObject.SetActive(false);

					
			}

			else
			{
				Application.LoadLevel("Store");
			}
		}

		if(store.GetScreenRect().Contains(position) )
		{
			
			Application.LoadLevel("Store");

			
		}
		
		//FB SHARE WINDOW
		
		if(fb.GetScreenRect().Contains(position) && PlayerPrefs.GetString(gameEnum.gplusclicked)=="false")
		{
			
			fb.gameObject.SetActive(false);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// move runs before the raycast, so a bike bought by this click already reads as owned when
		// the PlayerPrefs checks below run.
		if (Input.GetMouseButtonUp(0))
		{
			move (Input.mousePosition) ;
		
			ray=Camera.main.ScreenPointToRay(Input .mousePosition);
			
			// The ray reaches at most 100 units; hits are matched by lowercase transform names,
			// while selectedbike stores capitalized names.
			if(Physics.Raycast(ray, out hit, 100))
			{
					// Bus1 is always selectable, with no ownership check.
					if(hit.transform .name == "bus1")
					{
						selectedbike = "Bus1";
				
						goToOtherLevel();
					}	
			
					
					if(hit.transform .name == "bus2" && PlayerPrefs .GetInt ("Bus2") == 1)
					{
						selectedbike = "Bus2";
						goToOtherLevel();					
					}
					
					if(hit.transform .name == "bus3" && PlayerPrefs .GetInt ("Bus3") == 1)
					{
						selectedbike = "Bus3";
						goToOtherLevel();
					}
					
					if(hit.transform.name == "bus4" && PlayerPrefs .GetInt ("Bus4") == 1)
					{
						selectedbike = "Bus4";
						goToOtherLevel();
					}
					
					if(hit.transform.name == "bus5" && PlayerPrefs .GetInt ("Bus5") == 1)
					{
						selectedbike="Bus5";
						goToOtherLevel();
					}	
					

			}
			
		}
		
		
	}
	
	void goToOtherLevel()
	{	
			// After a level-complete screen, this loads "LEVEL" plus Levelcomplete.nextlevel and
			// clears the flag; otherwise it puts LEVELSELECTION into Loading.levelName before
			// loading the Loading scene.
			if(cameFromLevelCompeter)
			{
				Application.LoadLevel("LEVEL"+Levelcomplete.nextlevel);
				
				cameFromLevelCompeter=false;
			}
			else
			{
			
				Loading.levelName="LEVELSELECTION";
				
				Application.LoadLevel("Loading");
				
			}
		
	}
	
	public void checkBikesLockStatus(){
		
		// Integer division: at a screen height of 720 px the font size is 28, not 28.8.
		complete2.fontSize = Screen.height/25;

		complete3.fontSize = Screen.height/25;

		complete6.fontSize = Screen.height/25;

		complete9.fontSize = Screen.height/25;

		

		// These checks match the hiding that move does right after a purchase, so the lock and
		// caption pairs here and there must stay in step.
		if(PlayerPrefs .GetInt ("Bus2") == 1)
		{
			Debug .Log ("in 1");
			unlocktwo.gameObject.SetActive(false);
			
			complete2.gameObject.SetActive(false);
			
		}
		
		if(PlayerPrefs .GetInt ("Bus3") == 1)
		{
			Debug .Log ("in 2");
			
			unlockthree.gameObject.SetActive(false);
			
			complete3.gameObject.SetActive(false);
			
		}
		if(PlayerPrefs .GetInt ("Bus4") == 1)
		{
			
			unlockfour.gameObject.SetActive(false);
			
			complete6.gameObject.SetActive(false);
			
		}
		if(PlayerPrefs .GetInt ("Bus5") == 1)
		{
			
			unlockfive.gameObject.SetActive(false);
			
			complete9.gameObject.SetActive(false);
			
		}
	}

	public static void unlockShareBike()
	{
		
	}
}

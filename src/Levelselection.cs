/*
 * Runs the level-select scene, where the player picks one of ten level tiles and, if needed, is
 * offered a purchase that unlocks every level. Start counts visits in a static counter that
 * outlives scene loads, and offers the purchase dialog every third visit while neither unlock flag
 * is set. It then paints each tile locked or unlocked from the PlayerPrefs value at
 * gameEnum.LevelsUnlocked. Update handles back navigation and, on mouse release, tests the unlock
 * button and raycasts from the main camera to find the tapped tile. A tapped tile that is
 * reachable stores its name in selectedLevel, and goToOtherLevel hands that name to the Loading
 * scene.
 */
using System;
using UnityEngine;

public class Levelselection : MonoBehaviour
{
	/// <summary>
	/// Holds one of "LEVEL1" to "LEVEL10" after a reachable tile is tapped, and stays set across
	/// scene loads because it is static.
	/// </summary>
	public static string selectedLevel;
	private RaycastHit hit = new RaycastHit ();
	private Ray ray= new Ray();
	private GameObject f1btns,f2btns;
	private Shader shader1 ;
	private Texture2D before;
	private Texture2D after;
	private GameObject level1,level2,level3,level4,level5,level6,level7,level8,level9,level10;
	private GUITexture unlockAllLevel;
	/// <summary>
	/// Static, so it keeps counting across reloads of this scene; it grows only while no unlock
	/// purchase is recorded and drops back to 0 once the popup shows, so visits 3, 6, 9 and so on
	/// bring up the offer.
	/// </summary>
	private static int unlockallLevelCount;
	private static GameObject fbShareButton;
	private GameObject fiveUnlock,sevenUnlock,eightUnlock,nineUnlock;
	private int  bikesUnlocked;
	/// <summary>
	/// While true, the next tile tap only clears this flag and stays in the scene; the tap after
	/// that loads the level.
	/// </summary>
	public static bool cameFromLevelCompeter=false;
	public static selectedBikeData mee; 
	private GameObject lockTex2;
	void Start ()
	{

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as not
		// purchased.
		if (PlayerPrefs.GetInt ("UnlockAllLevels") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel") != 1) {
			unlockallLevelCount++;
		}
		if (unlockallLevelCount == 3 && PlayerPrefs.GetInt ("UnlockAllLevels") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel") != 1) {
			
			ShowUnlockAllLevelsPopup ();
			unlockallLevelCount = 0;
		
		}
		SelectCar.clickCount = 0;
		if (PlayerPrefs.GetInt ("UnlockAllLevels") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel") != 1) 
		{
			// Looked up only under the same not-purchased condition that MovementControl checks
			// before reading unlockAllLevel, so the field is assigned whenever it is used.
			unlockAllLevel = GameObject.Find ("unlockAllLevel").guiTexture;
			SetToScaleController( unlockAllLevel);
			// With pingPong the button keeps growing and shrinking toward scale 0.05 every 0.8
			// seconds, which draws the eye to the offer.
			iTween.ScaleTo( unlockAllLevel.gameObject, iTween.Hash("x",0.05,"y",0.05, "time",0.8, "delay",	0,"easetype",	"linear","LoopType","pingPong"));
		}

		if (PlayerPrefs.GetInt ("UnlockAllLevels") == 1 ||  PlayerPrefs.GetInt ("UnlockAllBusAndLevel") == 1)
		{
			// Either purchase removes the offer, matching the two flags tested above.
			GameObject.Find ("unlockAllLevel").SetActive(false);
		}

		// Both textures come from a Resources folder; the tiles below are assigned these two
		// assets as they load.
		before =Resources.Load ("lock") as Texture2D;
		after = Resources.Load("unlock") as Texture2D;
		level1 = GameObject.Find ("Level1");
		// Every tile except level 1 starts with the locked texture. checkLevelsLockStatus then
		// swaps in the unlocked texture for the levels already reached.
		level1.transform.renderer.material.mainTexture=after;
		level2 = GameObject.Find ("Level2");
		level2.transform.renderer.material.mainTexture=before;
		level3 = GameObject.Find ("Level3");
		level3.transform.renderer.material.mainTexture=before;
		level4 = GameObject.Find ("Level4");
		level4.transform.renderer.material.mainTexture=before;
		level5 = GameObject.Find ("Level5");
		level5.transform.renderer.material.mainTexture=before;
		level6 = GameObject.Find ("Level6");
		level6.transform.renderer.material.mainTexture=before;
		level7 = GameObject.Find ("Level7");
		level7.transform.renderer.material.mainTexture=before;
		level8 = GameObject.Find ("Level8");
		level8.transform.renderer.material.mainTexture=before;
		level9 = GameObject.Find ("Level9");
		level9.transform.renderer.material.mainTexture=before;
		level10 = GameObject.Find ("Level10");
		level10.transform.renderer.material.mainTexture=before;
		fiveUnlock = GameObject.Find ("5Unlock");
		sevenUnlock = GameObject.Find ("7Unlock");
		eightUnlock = GameObject.Find ("8Unlock");
		nineUnlock = GameObject.Find ("9Unlock");
		// Kept in a static field so the static unlockShareBike can reach it; that call depends on
		// this Start having already run in the current scene.
		fbShareButton = GameObject.Find ("fbshare");
		// Must run after every tile has been found above, because it writes to the materials of
		// level2 to level10.
		checkLevelsLockStatus();
	}

	private void SetToScaleController(GUITexture guiObject){
		
		// Keeps the current inset width and height and passes them to ScaleController.scaledRect
		// with the origin at 0,0.
		guiObject.pixelInset= ScaleController.scaledRect(0f,0f, guiObject.pixelInset.width,  guiObject.pixelInset.height);
	}

	void move(Vector2 position){
		
	}
	
	/// <summary>
	/// YES starts a purchase of SKU index 2 from MTSInApps, the same index MovementControl uses for
	/// the unlock button; NO only logs, and any other result does nothing.
	/// </summary>
	void OnDialogClose(MNDialogResult result) {
		switch(result) {
		case MNDialogResult.YES:
			GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[2]) ;
			Debug.Log("Yes button pressed");
			break;
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}

	private void ShowUnlockAllLevelsPopup(){
		// There is no separate show call here; the player's answer comes back only through the
		// OnComplete handler attached next.
		MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Levels", "Do you want to Unlock All Levels?");
		dialog.OnComplete += OnDialogClose;
		Debug.Log ("unlock levels");
	}

	void MovementControl(Vector2 position)
	{
		// Uses the same gate as Start, so the unlockAllLevel rectangle is read only when Start has
		// assigned it.
		if (PlayerPrefs.GetInt ("UnlockAllLevels") != 1 && PlayerPrefs.GetInt ("UnlockAllBusAndLevel") != 1) 
		{
			if(unlockAllLevel.GetScreenRect().Contains(position)) 
			{
				Debug.Log("Unlock all levels");
				GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[2]) ;
			}
		}
	
	}
	void Update ()
	{
		// Escape is the Android back key, and LeftArrow stands in for it in the editor; with no
		// braces, only the LoadLevel call below depends on this test.
		if (Input.GetKeyDown (KeyCode.Escape) ||(Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
			
			Application.LoadLevel ("TruckSelection");
			
		// Acts on release rather than press, and the unlock-button test runs before the raycast,
		// so one tap can both start a purchase and pick a tile.
		if(Input.GetMouseButtonUp(0))
		{
			MovementControl(Input.mousePosition);
			move(Input.mousePosition);

			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// Hits only colliders within 100 units of the main camera, so each tile needs a
				// collider for a tap to register.
				if (Physics.Raycast (ray, out hit, 100)) {
					// Level 1 has no unlock check, so it can always be played.
					if (hit.transform.name == "Level1") {
							selectedLevel = "LEVEL1";
							
							
							print (selectedLevel + "got selected");
							goToOtherLevel ();
				
					}
					// Each tile needs the stored count to be at least its own number; for example,
					// with a count of 4, tiles 2 to 4 load and a tap on Level5 only reaches the
					// log line below.
					if (hit.transform.name == "Level2"  && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2) {
						
						level2.transform.renderer.material.mainTexture=after;
						
						selectedLevel = "LEVEL2";
						
						goToOtherLevel ();
					}
						if (hit.transform.name == "Level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3 ) {
						level3.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL3";
						
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level4"  && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4) {
						level4.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL4";
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5 ) {
						level5.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL5";
						
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6 ) {
						level6.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL6";
						
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7 ) {
						level7.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL7";
						
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8 ) {
						level8.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL8";
						
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9 ) {
						level9.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL9";
						
						goToOtherLevel ();
						}
						if (hit.transform.name == "Level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10 ) {
						level10.transform.renderer.material.mainTexture=after;
						selectedLevel = "LEVEL10";
						
						goToOtherLevel ();
						}
				
					// Logs every hit, including taps on locked tiles and on objects that are not
					// tiles.
					print (hit.transform.name + "hit.transform.name");
				}
		}
	}

	void goToOtherLevel ()
	{
		// Clears the flag so only one tap is skipped.
		if (cameFromLevelCompeter) {
			cameFromLevelCompeter = false;
	
		} else {
			// The level name reaches the Loading scene only through this static field.
			Loading.levelName = selectedLevel;
			Application.LoadLevel ("Loading");
			}

	}

	/// <summary>
	/// Only switches textures to unlocked and never back, so it relies on Start painting the tiles
	/// locked first; a stored count of 0 or 1 leaves every tile but Level1 locked.
	/// </summary>
	public void checkLevelsLockStatus()
	{
		lockTex2 = GameObject.Find ("fbshare");
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2 )
		{
			level2.transform.renderer.material.mainTexture=after;
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3)
		{
			level3.transform.renderer.material.mainTexture=after;
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4)
		{

			level4.transform.renderer.material.mainTexture=after;
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5)
		{
			level5.transform.renderer.material.mainTexture=after;
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6)
		{
			level6.transform.renderer.material.mainTexture=after;
		}

		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7)
		{
			level7.transform.renderer.material.mainTexture=after;
		}

		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8)
		{
			level8.transform.renderer.material.mainTexture=after;
		}

		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9)
		{
			level9.transform.renderer.material.mainTexture=after;
		}

		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10)
		{
			level10.transform.renderer.material.mainTexture=after;
		}

		print ("gameenum" + PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	/// <summary>
	/// Hides the share button through the static reference that Start set for the current scene.
	/// </summary>
	public static void unlockShareBike ()
	{
		fbShareButton.SetActive (false);
	}
}

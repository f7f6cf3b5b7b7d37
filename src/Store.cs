/*
 * Runs the store scene, where purchase tiles and navigation buttons animate into place and each
 * tap starts an in-app purchase or opens a link. Start finds each GUITexture by name and sizes it
 * from Screen.width or through ScaleController. iTween then moves each element to the y value of
 * its matching Vector3 field, with staggered delays, and checkLocks hides the tiles whose purchase
 * PlayerPrefs already records. Update handles back navigation and sends each mouse release to
 * MovementControl. MovementControl tests the tap against every button rectangle independently.
 */
using System;
using UnityEngine;
public class Store : MonoBehaviour
{
	/// <summary>
	/// These are viewport fractions, but only the y of the fields used in Start is passed to
	/// iTween, so changing x or z has no effect on the move.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.45F, 0.81F, 1.0F);
	private Vector3 _lvlconboxpos = new Vector3(0.01F, 0.079F, 1.0F);
	private Vector3 _homepos = new Vector3(0.77F, 0.13F, 1.0F);
	private Vector3 _mgamespos = new Vector3(0.08F, 0.13F, 1.0F);
	private Vector3 _nextpos = new Vector3(0.44F, 0.075F, 1.0F);
	private Vector3 _fbpos = new Vector3(0.15F, 0.06F,1.0F);
	private Vector3 _lvlcomtxtpos = new Vector3(0.15F, 0.67F, 1.0F);
	private Vector3 _lvltxtpos = new Vector3(0.06F, 0.75F, 1.0F);
	private Vector3 _lboardpos = new Vector3(0.01F, 0.0F, 1.0F);
	private Vector3 _googlepos = new Vector3(0.632F, 0.09F, 1.0F);
	private Vector3 _achpos = new Vector3(0.1F, 0.0F, 1.0F);
	private Vector3 _brshpos = new Vector3(0.2F, 0.2F, 1.0F);
	private Vector3 _noadspos = new Vector3(0.23F, 0.35F, 1.0F);
	private Vector3 _truckspos = new Vector3(0.23F, 0.35F, 1.0F);
	private Vector3 _levelspos = new Vector3(0.23F, 0.35F, 1.0F);
	private Vector3 _lock1pos = new Vector3(0.1F, 0.32F, 1.0F);
	private Vector3 _lock2pos = new Vector3(0.33F, 0.32F, 1.0F);
	private Vector3 _lock3pos = new Vector3(0.79F, 0.32F, 1.0F);
	private Vector3 _lock4pos = new Vector3(0.56F, 0.32F, 1.0F);
	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture noads;
	private GUITexture trucks;
	private GUITexture levels;
	private GUITexture lockTex1;
	private GUITexture lockTex2;
	private GUITexture lockTex3;
	private GUITexture lockTex4;

	private int nextlevel;
	private GameObject Adfreebtn;



	private static string[] skus = new string[] { "com.examplestudio.bussimulator3d.noads", "com.examplestudio.bussimulator3d.unlockallbus", "com.examplestudio.bussimulator3d.unlockallbusandlevels" };

	private bool onTimeclick = false;
	private bool mgamesclicked=false;

	private void Start()
	{
		string licenseKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		onTimeclick = false;
		background= GameObject.Find ("BG").guiTexture;

		// Stretches the background over the whole screen.
		background.pixelInset=new Rect(0f,0f,Screen.width,Screen.height);

		title= GameObject.Find ("title").guiTexture;
		// Screen.width/24 is integer division, so a 1280-pixel-wide screen gives a width of 53;
		// the height is 0.
		title.pixelInset=new Rect(0f,0f,Screen.width/24,0f);



		home= GameObject.Find ("home").guiTexture;
		SetToScaleController( home);
		mgames= GameObject.Find ("mgames").guiTexture;
		SetToScaleController( mgames);

		noads= GameObject.Find ("Noads").guiTexture;
		// Width uses float division and height uses integer division; on a 1280-pixel-wide screen
		// the tile is about 376.5 by 256 pixels.
		noads.pixelInset=new Rect(0f,0f,Screen.width/3.4f,Screen.width/5);

		trucks= GameObject.Find ("trucks").guiTexture;
		trucks.pixelInset=new Rect(0f,0f,Screen.width/3.4f,Screen.width/5);
		levels= GameObject.Find ("levels").guiTexture;
		levels.pixelInset=new Rect(0f,0f,Screen.width/3.4f,Screen.width/5);
		lockTex1= GameObject.Find ("lock1").guiTexture;
		SetToScaleController( lockTex1);
		lockTex2= GameObject.Find ("lock2").guiTexture;
		SetToScaleController( lockTex2);
		lockTex3= GameObject.Find ("lock3").guiTexture;
		SetToScaleController( lockTex3);
		lockTex4= GameObject.Find ("lock4").guiTexture;
		SetToScaleController( lockTex4);

		Adfreebtn= GameObject.Find ("Adfreebtn");

		// On a 1280-pixel-wide screen this gives 160 by 128 pixels.
		Adfreebtn.guiTexture.pixelInset=new Rect(0f,0f,Screen.width/8,Screen.width/10);

		// The background fades in first, and the title starts 0.2 seconds later.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype", "easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype", "easeincubic"));

		// The elastic scale and the move below start together on the title.
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",0.1,"y",0.1,"time",1,"delay",0,"easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype", "easeOutElastic"));
		iTween.MoveTo(home.gameObject, iTween.Hash("y",_homepos.y,"time",1,"delay",0.5,"easetype", "easeOutExpo"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("y",_mgamespos.y,"time",1,"delay",0.5,"easetype", "easeOutExpo"));

		// The three tiles wait one second, after home and mgames start at 0.5, and all three are
		// sent to the same y of 0.35.
		iTween.MoveTo(noads.gameObject, iTween.Hash("y",_noadspos.y,"time",0.75,"delay",1,"easetype", "easeOutExpo"));
		iTween.MoveTo(trucks.gameObject, iTween.Hash("y",_truckspos.y,"time",0.75,"delay",1,"easetype", "easeOutExpo"));
		iTween.MoveTo(levels.gameObject, iTween.Hash("y",_levelspos.y,"time",0.75,"delay",1,"easetype", "easeOutExpo"));
		// The lock buttons start at 0.2 seconds and all rise to y 0.32.
		iTween.MoveTo(lockTex1.gameObject, iTween.Hash("y",_lock1pos.y,"time",1,"delay",0.2,"easetype", "easeOutExpo"));
		iTween.MoveTo(lockTex2.gameObject, iTween.Hash("y",_lock2pos.y,"time",1,"delay",0.2,"easetype", "easeOutExpo"));
		iTween.MoveTo(lockTex3.gameObject, iTween.Hash("y",_lock3pos.y,"time",1,"delay",0.2,"easetype", "easeOutExpo"));
		iTween.MoveTo(lockTex4.gameObject, iTween.Hash("y",_lock4pos.y,"time",1,"delay",0.2,"easetype", "easeOutExpo"));

		iTween.MoveTo(Adfreebtn, iTween.Hash("y",0.1,"time",0.75,"delay",1,"easetype", "easeOutQuint"));
		// Runs right after the tweens are queued, so lock buttons for purchases already made are
		// hidden before their animation plays.
		checkLocks ();


	}

	private void SetToScaleController(GUITexture guiObject){

		guiObject.pixelInset= ScaleController.scaledRect(0f,0f, guiObject.pixelInset.width,  guiObject.pixelInset.height);
	}

	private void Update()
	{
		
		// With no braces, only the LoadLevel call below depends on this test.
		if(Input.GetKeyDown(KeyCode.Escape) ||(Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))

			Application.LoadLevel("Menu");
			
			
		if(Input.GetMouseButtonUp(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	private void OnDisable()
	{
	}


	/// <summary>
	/// The tests are separate ifs with no return, so a tap inside overlapping rectangles triggers
	/// every match. The mapping is lock1 to SKU index 0, lock2 to 1, lock3 to 3 and lock4 to 2.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position)) 
		{
			Application.LoadLevel("Menu");
		}
		if(lockTex1.GetScreenRect().Contains(position)) 
		{
			Debug.Log("no ads");
			GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[0]) ;
		}
		if(lockTex2.GetScreenRect().Contains(position)) 
		{
			Debug.Log("unlock all buses");
			GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[1]) ;
		}

		if(lockTex3.GetScreenRect().Contains(position)) 
		{
			Debug.Log("unlock all levels and buses");
			GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[3]) ;
		}
		if(lockTex4.GetScreenRect().Contains(position)) 
		{
			Debug.Log("unlock all levels");
			GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[2]) ;
		}

		if(mgames.GetScreenRect().Contains(position)) 
		{
			Debug.Log("More game");
			GameConfigs2015.moreGames();

		}
		if(Adfreebtn.guiTexture.GetScreenRect().Contains(position)) 
		{

		}
		}
	

	private void checkLocks ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a lock stays visible until its flag
		// is stored as exactly 1; lock4 and lock3 follow the same flags that hide the level-select
		// unlock button.
		if (PlayerPrefs.GetInt ("NoAdds") == 1) {
			lockTex1.gameObject.SetActive(false);
		}
	
		if (PlayerPrefs.GetInt ("UnlockAllBuses") == 1) {
			lockTex2.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("UnlockAllLevels") == 1) {
			lockTex4.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("UnlockAllBusAndLevel") == 1) {
			lockTex3.gameObject.SetActive(false);
		}
	}
}

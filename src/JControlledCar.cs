using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JControlledCar : JCar {
	
	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle;
	private bool isreverse;
	public static bool levelcomplete;
	private string Gearvalue;

	public static int camview;

	private bool ispark;

	private GameObject driver;
	
	public static Vector3 drivepos;
	
	public static Quaternion driverrotation;
	
	
	
	public static float timeseconds;


	//To set destroy timings for levels
	public static int currentlevel;
	private string levelname;
	
	private GUITexture pausebg;
	private GameObject PauseObject;
	public GameObject LevelFailObj;
	public static bool gamepause;
	
	private Vector3 pausePos = new Vector3 (0.21f, 0.3f, 1);
	public GUIStyle pauseStyle;
	
	private GUITexture pausesymbol;
	private Texture2D camsymbol;
    public Texture2D startBtn;
	private Texture2D crotate, acrotate;
	
	//help tutorial
	public static GameObject HelpPop;
	public static GameObject instructions;
	
	//health
	public static bool levelfail = false;
	private GameObject light1, backfire, dest1, dest2, dest3, doorop, doorcl, takeoffpass;
	private GUITexture damage;
	private Camera rearcamera;
	private GameObject char2;
	private GUITexture camborder;
	
	private GUITexture skip;
	public static bool isskip;
	private GUIText health;
	public static JControlledCar instance;
	private GameObject dest;
	public static bool lvlcomplete;
	
	private bool obsOnTruck;
	
	
	
	// Activation Hitting on Start
	private bool showStart;
	//hits
	public static bool disableLoadDrag;
	
	private bool fronthit,backhit;
	private GameObject frontwheel, backwheel, bus1obj, bus2obj, bus3obj, bus4obj;
	
	// Door state at stop 1, 2, 3 and the last stop: 1 once the doors have opened there
	private int doorOpen1, doorOpen2, doorOpen3;
	
	public static bool passcamera;
	
	public static bool dest3move, dest2move, dest1move;
	
	public static bool destinaion1, destinaion2, destinaion3;

	private bool started;
	public static bool ispaused;

	
	public bool automatic = true;
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2700;
	private int doorOpenFinal;
	
	private GUIStyle startBtnStyle;
	private Texture2D startBtnTex;
	public static int camCount;
	
	private void Awake(){
		// The last instance to wake becomes the static instance.
		instance=this;
		ispaused=false;
		
		//get health bar and calculate damage
		health = GameObject.Find("Health").guiText;
		// The font scales with screen width: 1050 px gives size 30.
		health.fontSize = Screen.width/35; 

		isskip=false;
		
		skip = GameObject.Find("skip").guiTexture;
		// The skip area covers the whole screen, so any tap while it is active skips.
		skip.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		camborder = GameObject.Find("cameraborder").guiTexture;
		camborder.texture = Resources.Load("frame") as Texture2D;
		camborder.gameObject.SetActive(false);
		
		rearcamera = GameObject.Find("Rearcamera").camera;
		rearcamera.gameObject.SetActive(false);
		isreverse =false;
		
		backfire = GameObject.Find("BackFire");
		//set camview
	    camview = 5;
		//sets pausepopupirmage transform
		pausesymbol = GameObject.Find("pause").guiTexture;	
		pausesymbol.pixelInset = new Rect(0, 0, Screen.width/16, Screen.width/16);
		
		//sets pausepopupmenu transform
		PauseObject = GameObject.Find("PauseScreen");
		LevelFailObj = GameObject.Find("LevelfailScreen");
		pausebg = GameObject.Find("pausescreen").guiTexture;
		pausebg.pixelInset = new Rect (Screen.width/20, -Screen.width/7, Screen.width/1.75f, Screen.width/4);
		PauseObject.SetActive (false);
		LevelFailObj.SetActive (false);
		ispark = false;
		
		disableLoadDrag = false;
		
		levelname = Application.loadedLevelName;
		// The scene name must be five characters followed by an integer, or int.Parse throws. A
		// scene named with five characters then "3" gives level 3, which picks the night assets
		// and the end scene below.
		currentlevel = int.Parse (levelname.Substring (5));
		
		//For help tutorial
		HelpPop = GameObject.Find ("helpPop");
		// The help popup and the instructions are looked up only on level 1. Elsewhere,
		// instructions is not assigned here.
		if (currentlevel == 1 && PlayerPrefs.GetInt ("FinishTutorial") == 1) {
			HelpPop.guiTexture.pixelInset = new Rect (0, 0, Screen.width / 1.6f, Screen.width / 4);
			iTween.MoveTo (HelpPop, iTween.Hash ("y", 0.35f, "time", 0.5, "delay", 0.1, "easetype", "easeOutQuint"));
			instructions = GameObject.Find ("instructions");
			instructions.guiTexture.pixelInset = new Rect (0, 0, Screen.width / 1.6f, Screen.width / 4);
		}
		
		startBtnTex = Resources.Load("startBtn") as Texture2D;
		
		light1 = GameObject.Find("buslights");
		levelcomplete=false;
		lvlcomplete = false;
		dest = GameObject.Find("Destination8");
		//check for current level for respective objects
		if (currentlevel==3 || currentlevel==7 || currentlevel==10){
			camsymbol = Resources.Load("cameranight") as Texture2D;
			crotate = Resources.Load("rotatenight") as Texture2D;
			acrotate = Resources.Load("rotate1night") as Texture2D;
			pausesymbol.texture = Resources.Load("pausenight") as Texture2D;
			light1.SetActive(true);
		}
		else{
			camsymbol = Resources.Load("camera") as Texture2D;
			crotate = Resources.Load("rotate") as Texture2D;
			acrotate = Resources.Load("rotate1") as Texture2D;
			pausesymbol.texture = Resources.Load("pause1") as Texture2D;
			light1.SetActive(false);
		}
		
		doorop = GameObject.Find("dooropen");
		doorcl = GameObject.Find ("doorclose");
		bus1obj = GameObject.Find ("bus1trig");
		bus2obj = GameObject.Find ("bus2trig");
		bus3obj = GameObject.Find ("bus3trig");
		bus4obj = GameObject.Find ("bus4trig");
		doorcl.SetActive(true);
		doorop.SetActive(false);
		dest1move=false;
		dest2move=false;
		dest3move=false;
		
		takeoffpass = GameObject.Find("Takeoffpass");
		takeoffpass.SetActive (false);
		
		damage = GameObject.Find("damagebar").guiTexture;
		damage.texture = Resources.Load("d1") as Texture2D;
		damage.pixelInset = new Rect (0, 0, Screen.width / 5.6f, Screen.width / 24);
		
		//get character
		char2 = GameObject.Find("characters2");
	}
	
	// Update is called once per frame
	private void Update () {
		// On the level-fail screen the key belongs to that screen, which leaves the level unpaused.
		if ((Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.A))) && !LevelFailObj.activeInHierarchy) {
			
			rearcamera.gameObject.SetActive(false);
			camborder.gameObject.SetActive(false);
			pausebg.gameObject.SetActive(true);
			PauseObject.SetActive(true);
			// A time scale of 0 also freezes physics and the WaitForSeconds in the stop
			// coroutines. The same steps run from the on-screen pause button.
			Time.timeScale = 0;
			if (AudioListener.volume != 0) {
				AudioListener.volume = 0;	
			}
			newsmoothfollow.showbtns=false;
		}	
		
		checkdestinations();
		
		if(Input.GetKeyDown("page up")) {
			ShiftUp();
		}
		if(Input.GetKeyDown("page down")) {
			ShiftDown();
		}
		if(Input.GetKeyDown("g")) {
			automatic = !automatic;
		}
		// The t key cycles the drive wheels Front, All, Back, Front. Torques are zeroed so wheels
		// that are no longer driven don't keep their old torque.
		if(Input.GetKeyDown("t")) { //shorthand of car drive wheel selection code of JCar.cs for testing i.e. changes drive wheel on pressing "t"
			switch(wheelDrive) {
				case JWheelType.Front : wheelDrive = JWheelType.All;   break;
				case JWheelType.Back  : wheelDrive = JWheelType.Front; break;
				case JWheelType.All   : wheelDrive = JWheelType.Back;  break;
			}
			foreach(WheelData wheel in wheels) {
				WheelCollider col = wheel.col;
				col.motorTorque   = 0;
				col.brakeTorque   = 0;
			}
		}
		
		// This looks up the driver position every frame and throws if it is missing.
		driver = GameObject.Find("Driverposition");
		drivepos = driver.transform.position;
		
		
		
		levelname = Application.loadedLevelName;
		isaccelarate = multitouch.accelG;
		isbrake =  multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;	
		isreverse = changetexture.swipegear;
		ispark = changetexture.park;

        // The camera's remaining seconds are stored negated.
        timeseconds = -newsmoothfollow.roundedRestSeconds;
		
		float steer = 0;
		float torq =0;
		
		// View 2 never shows the rear preview, even while reversing.
		if (camview == 2) {
			rearcamera.gameObject.SetActive(false);
			camborder.gameObject.SetActive(false);
		}
		
		//Decion whether it is FORWARD WITHOUT READERS OR FORWARD WITH READERs
		if (isaccelarate) {
				
			if (isreverse) {
				
				
				if (camview != 2  && !pausebg.gameObject.activeInHierarchy) {
					
					camborder.gameObject.SetActive(true);
					camborder.pixelInset = new Rect(-Screen.width / 18,0,Screen.width / 2.5f,Screen.width / 3.5f);
					
					//Activates the rearcamera and enable the preview of the rearcamera only if the player intends to 
					if (damagecount != 0) {
						rearcamera.gameObject.SetActive(true);
					}
					
				}
				
				//Anyway, Truck will move in forward direction with readers up
				torq = 4;
				
				
			}else {
				
				rearcamera.gameObject.SetActive(false);
				camborder.gameObject.SetActive(false);
				
				if (changetexture.isright) {
					// Negative torque drives forward and positive torque drives in reverse. The
					// isright option gives -7.5 instead of -4.5.
					torq = -7.5f;
				}else {
					torq = -4.5f;	
				}
				//only moving in forward direction
			}
			rigidbody.drag = 0.5f;
			
		}else if (isbrake) {
			//Controlling the backward speed on the following access
			//If going on the backward direction and clicking the backward and then again clicking the same button again 
			//will make the truck move in forward direction, to avoid this condition following code is written.
			
			if (torq >= 0) {
				
				torq = 0;
				rigidbody.drag = 2;
			}
			
		}
		
		//Controlling the steering angle and clamping it in between the -100 and 100 so that it limits the steering of the truck
		steer =  -(Mathf.Clamp(steeringangle, -100, 100) / 100);

		// Automatic shifting between gears 0 and 1 follows the sign of the requested torque.
		// Between higher gears it follows the RPM thresholds.
		if (automatic && CurrentGear == 1 && torq < 0) {
			ShiftDown();
		}
		else if (automatic && CurrentGear == 0 && torq > 0) {
			ShiftUp();
		}
		
		else if (automatic && MotorRPM > shiftUpRPM && torq > 0) {
			ShiftUp();
		}
		else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) {
			ShiftDown();
		}
		// In gear 0 the torque sign is flipped before it reaches HandleMotor.
		if (automatic && CurrentGear == 0) {
			torq = -torq;
		}
		
		HandleMotor(steer, torq);
		
		if (Input.GetMouseButtonDown(0))
			MovementControl(Input.mousePosition);
		
		//if any desination is set, the following code works
		if((destinaion1 && !destinaion2 && !destinaion3) || 
			(destinaion1 && destinaion2 && !destinaion3) || 
			(destinaion1 && !destinaion2 && destinaion3)||
			(destinaion1 && destinaion2 && destinaion3)){
			// The bus counts as docked only when the front and back sensors both report the same
			// stop.
			if(frontcheck.isfront=="checkfront1" && backcheck.isback=="checkback1" ||
				backcheck.isback=="checkback1" && frontcheck.isfront=="checkfront1"){	
				// The flag is cleared before the coroutine starts. checkdestinations sets it again
				// next frame for as long as destinationpoint1 is still active.
				destinaion1=false;
				StartCoroutine(waitforpassengers1(6));
			}
		}
		if((destinaion2 && !destinaion1 && !destinaion3) || 
			(destinaion2 && !destinaion1 && destinaion3) || 
			(destinaion2 && destinaion1 && !destinaion3)||
			(destinaion2 && destinaion1 && destinaion3)){
			if(frontcheck.isfront=="checkfront2" && backcheck.isback=="checkback2" ||
				backcheck.isback=="checkback2" && frontcheck.isfront=="checkfront2"){	
				destinaion2=false;
				StartCoroutine(waitforpassengers2(6));
			}
		}
		if((!destinaion2 && !destinaion1 && destinaion3) || 
			(destinaion2 && !destinaion1 && destinaion3) || 
			(!destinaion2 && destinaion1 && destinaion3)||
			(destinaion2 && destinaion1 && destinaion3)){
			if(frontcheck.isfront=="checkfront3" && backcheck.isback=="checkback3" ||
				backcheck.isback=="checkback3" && frontcheck.isfront=="checkfront3"){	
				destinaion3=false;
				StartCoroutine(waitforpassengers3(6));
			}
		}else if(!destinaion1 && !destinaion2 && !destinaion3){
			if(frontcheck.isfront=="checkfrontfinal" && backcheck.isback=="checkbackfinal" ||
				backcheck.isback=="checkbackfinal" && frontcheck.isfront=="checkfrontfinal"){	
				levelcomplete=true;
				rearcamera.gameObject.SetActive(false);
				// The doors stay open and the bus is held for 17 seconds before the end scene
				// loads.
				StartCoroutine(wait(17));
			}
		}	
		
	}
	
	private void OnCollisionEnter (Collision col) {
		//if condition to check obstacle hit
		if (col.gameObject.name=="obstacle" && PlayerPrefs.GetInt ("FinishTutorial") == 1) {
			print ("in health");
			backfire.transform.position = col.contacts[0].thisCollider.transform.position;
			backfire.SetActive(true);
			
			//health calculations through damage bar
			
			//decreasing count at every collision with obstacle
			damagecount -= 30;
			
			//device vibration at obstacle colission
			Handheld.Vibrate ();
			
			// These checks use exact equality, so they only work while damage changes in steps of
			// 30 from 90.
			if (damagecount == 60) {
				damage.texture = Resources.Load("d2") as Texture2D;
			}		
			if (damagecount == 30) {
				damage.texture = Resources.Load("d3") as Texture2D;
			}
			
			//After third collision with obstacle, level fails
			if (damagecount==0) {
				
				LevelfailNew ();
			}
		} 
		
		//if condition to check if vehicle hits any character
		if (col.gameObject.tag == "character1" || col.gameObject.tag == "wpcharacter" || col.gameObject.tag == "character2" || col.gameObject.tag == "character3") {
			LevelfailNew ();
		}
		
	}
	
	private void OnCollisionExit (Collision colex) {
		if (colex.gameObject.name=="obstacle") {
			backfire.transform.position = new Vector3(0,0,0);
			backfire.SetActive(false);
		}
	}

	//level fail call
	public void LevelfailNew(){
		levelfail = true;
		rearcamera.gameObject.SetActive(false);
		newsmoothfollow.showbtns=false;
		
		LevelFailObj.SetActive(true);
        LevelFailObj.GetComponent<LevelFailScreen>().ShowAd();

		
		waypoints.islanded=false;
		disableLoadDrag = false;
	}
	
	public static void LevelFail(){
		levelfail = true;
		// Application.LoadLevel takes effect at the end of the frame, so the resets after it still
		// run.
		Application.LoadLevel ("levelfail");
		waypoints.islanded=false;
		disableLoadDrag = false;
	}
	
	//helps to check the car to check whether it is laded properly to the truck pad
	private void OnTriggerEnter( Collider other ){
		if (other.gameObject.name == "front") {
			fronthit = true;
		}
		if (other.gameObject.name == "back") {
			backhit = true;
		}
		// Each bus trigger object is deactivated so its flag is set only once.
		if (other.gameObject.name == "bus1trig") {
			wpobstacle.bus1trigger = true;
			bus1obj.SetActive(false);
		}
		if (other.gameObject.name == "bus2trig") {
			wpobstacle.bus2trigger = true;
			bus2obj.SetActive(false);
		}
		if (other.gameObject.name == "bus3trig") {
			wpobstacle.bus3trigger = true;
			bus3obj.SetActive(false);
		}
		if (other.gameObject.name == "bus4trig") {
			wpobstacle.bus4trigger = true;
			bus4obj.SetActive(false);
		}
		
	}
	
	//dooropen and close functions
	private void dooropen() {
		doorop.SetActive (true);
		doorcl.SetActive (false);
	}

	private void doorclose() {
		doorop.SetActive (false);
		doorcl.SetActive (true);
	}
	
	//coroutine to open and close the car at destinations
	private IEnumerator waitforpassengers1( float sec ){
		dest1move = true;
		newsmoothfollow.showbtns=false;
		multitouch.controls.SetActive (false);
		// A drag of 1000 holds the bus still while passengers board. It goes back to 0.5, the
		// value used while accelerating.
		rigidbody.drag = 1000;
		
		if (doorOpen1 == 0) {
			dooropen();
			doorOpen1 =1;
		}
		
		passcamera = true;
		yield return new WaitForSeconds (sec);
		if (doorOpen1 == 1) {
			doorclose();
			doorOpen1 = 0;
		}
		
		passcamera = false;
		
		// GameObject.Find only returns active objects. Deactivating the point here makes
		// checkdestinations clear destinaion1, which ends this stop.
		dest1.SetActive(false);
		multitouch.controls.SetActive (true);
		rigidbody.drag = 0.5f;
		
		newsmoothfollow.showbtns=true;
		moveto.dest1crowd = false;
				
		
	}
	
	//coroutine to open and close the car at destinations
	private IEnumerator waitforpassengers2( float sec ){
		
		dest2move = true;
		newsmoothfollow.showbtns=false;
		multitouch.controls.SetActive (false);
		rigidbody.drag = 1000;
		
		if (doorOpen2 == 0) {
			dooropen();
			doorOpen2 = 1;
		}
		
		passcamera = true;
		yield return new WaitForSeconds (sec);
		if (doorOpen2 == 1) {
			doorclose();
			doorOpen2 = 0;
		}
		passcamera = false;
		
		dest2.SetActive(false);
		multitouch.controls.SetActive (true);
		rigidbody.drag = 0.5f;
		
		newsmoothfollow.showbtns=true;
		
		
		moveto.dest1crowd = false;
				
		
	}
	
	//coroutine to open and close the car at destinations
	private IEnumerator waitforpassengers3( float sec ){
		dest3move = true;
		newsmoothfollow.showbtns=false;
		multitouch.controls.SetActive (false);
		rigidbody.drag = 1000;
		
		passcamera = true;
		if (doorOpen3 == 0) {
			dooropen();
			doorOpen3 = 1;
		}

		yield return new WaitForSeconds (sec);
		if (doorOpen3 == 1) {
			doorclose();
		}
		passcamera = false;
		
		dest3.SetActive(false);
		multitouch.controls.SetActive (true);
		rigidbody.drag = 0.5f;
		
		newsmoothfollow.showbtns=true;
		
		
		moveto.dest1crowd = false;
				
		
	}
	
	
	//checking destinations using booleans
	private void checkdestinations () {
		if (GameObject.Find ("destinationpoint1") != null) {
			dest1 = GameObject.Find ("destinationpoint1");
			destinaion1 = true;
		}else{
			destinaion1 = false;	
		}
		if (GameObject.Find ("destinationpoint2") != null) {
			dest2 = GameObject.Find ("destinationpoint2");
			destinaion2 = true;
		}else{
			destinaion2 = false;	
		}
		if (GameObject.Find ("destinationpoint3") != null) {
			dest3 = GameObject.Find ("destinationpoint3");
			destinaion3 = true;
		}else{
			destinaion3 = false;	
		}

	}
	
	//setting camera to scale for all device
	private void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.pixelInset.width, guiObject.pixelInset.height);
	}

	
	//Created selection function for the different views, help etc
	private void MovementControl(Vector2 position)
	{	
		
		//pause
		if (pausesymbol.GetScreenRect().Contains(position) && !levelfail && PlayerPrefs.GetInt ("FinishTutorial") == 1) {
			rearcamera.gameObject.SetActive(false);
			camborder.gameObject.SetActive(false);
			pausebg.gameObject.SetActive(true);
			PauseObject.SetActive(true);
			Time.timeScale = 0;
			if (AudioListener.volume != 0) {
				AudioListener.volume = 0;	
			}
			newsmoothfollow.showbtns=false;
		}
		
		//skip
		if (skip.GetScreenRect ().Contains (position) && skip.gameObject.activeInHierarchy && PlayerPrefs.GetInt ("FinishTutorial") == 1) {
			newsmoothfollow.SkipIt();
			skip.gameObject.SetActive(false);
			
		}
		

		//help
		if (currentlevel == 1 && PlayerPrefs.GetInt ("FinishTutorial") == 1 && HelpPop.activeInHierarchy) {
			if (HelpPop.guiTexture.GetScreenRect ().Contains (position)) {
				HelpPop.SetActive (false);
			}						
		}
		
	}
	
	private IEnumerator wait( float sec ){
		takeoffpass.SetActive( true );
		if (doorOpenFinal == 0) {
			dooropen();
			doorOpenFinal = 1;
		}
		rigidbody.drag = 1000;
		

		yield return new WaitForSeconds( sec );
		if (doorOpenFinal == 1) {
			doorclose();
			doorOpenFinal = 0;
		}

		// Level 10 loads the final win scene, and every other level loads the level-complete
		// scene.
		if (currentlevel != 10) {
			Application.LoadLevel("levelcomplete");
		}else if (currentlevel == 10){
			Application.LoadLevel("Gamewin");
		}
		
	}
	
	private IEnumerator wait1( float sec ){
		yield return new WaitForSeconds( sec );
		Application.LoadLevel("gamewin");
	}
	
	/// <summary>
	/// Health starts at 90 and each counted obstacle hit removes 30. It goes 90, 60, 30, 0, so the
	/// third hit fails the level.
	/// </summary>
	int damagecount =90;
	
	private void OnGUI() {
		
		GUIStyle none = new GUIStyle();
		none.padding = new RectOffset(0, 0, 0, 0);
		
		
		if(newsmoothfollow.showbtns){
			
			//Control the initial state in the game has to pass the Tutorial (This GUI is When the Tutorial is Passed with the WP (Waipoints))
			if(PlayerPrefs.GetInt("FinishTutorial") == 1){
				
				if(!levelcomplete && !pausebg.gameObject.activeInHierarchy){
					
					if(GUI.Button(new Rect (Screen.width/90,Screen.height/50,Screen.width/10,Screen.height/10), camsymbol, none)){
						
						// The camera button cycles views 2, 3, 4, 2. Awake sets 5, so the first
						// tap goes to view 2.
						if(camview < 4){
							camview += 1;						
						}else{
							camview = 2;
						}
					}
				}
			
			//The GUI that is controlled under the Tutorial	
			}else if(!levelcomplete && !pausebg.gameObject.activeInHierarchy 
				&& !HelpTutorial.RotateAntiClockwise
					&& !HelpTutorial.RotatClockwise
						&& !HelpTutorial.Accelerate){
				
				if(GUI.Button(new Rect (Screen.width/90,Screen.height/50,Screen.width/10,Screen.height/10), camsymbol, none)){
					
					if(currentlevel != 1){
						if(camview < 4){
							camview += 1;						
						}else{
							camview = 2;
						}
					}				
					
					HelpTutorial.MoreCamAngle = true; 
					HelpTutorial.number += 1;
					camCount += 1;
				}
			}
		}
		
		//Control The situation when you purposly not pass the tutorial 
		if(PlayerPrefs.GetInt("FinishTutorial") != 1){
			// Under the tutorial, camera presses don't step the view directly. The first press
			// forces view 2, and the second advances it and starts the anticlockwise rotate step.
			if(HelpTutorial.MoreCamAngle){			
				if(camCount == 1){
					camview = 2;				
				}	

				//Helps Rotate the Cam Using the Second Cam
				if(camCount == 2){

					
					if(camview < 4){
						camview += 1;
						HelpTutorial.RotateAntiClockwise = true;						
						HelpTutorial.MoreCamAngle = false;
					}			
				}		
			}	
		}
		
		
		//Control the GUI of the camera Rotations around the Truck
		if(camview == 3){
			if(!levelcomplete || lvlcomplete){
				
				if(newsmoothfollow.showbtns && !pausebg.gameObject.activeInHierarchy){
					
					if(currentlevel != 1 || PlayerPrefs.GetInt("FinishTutorial") == 1){
						//control the GUI of the rotate to the camera Clockwise
						if(GUI.RepeatButton(new Rect (Screen.width/5,Screen.width/50,Screen.width/20,Screen.width/20), crotate, none)){
							
							newsmoothfollow.angle += 2;			
						}	
						
						//control the GUI of the rotate to the camera anti-Clockwise
						if(GUI.RepeatButton(new Rect (Screen.width/8,Screen.width/50,Screen.width/20,Screen.width/20), acrotate, none)){
							
							newsmoothfollow.angle -= 2;			
						}		
					}					
					
					//Help to down a message
					if(HelpTutorial.RotateAntiClockwise 
						&& PlayerPrefs.GetInt("FinishTutorial") != 1){ 
						
						if(GUI.RepeatButton(new Rect (Screen.width/8,Screen.width/50,Screen.width/20,Screen.width/20), acrotate, none)){							
							
							newsmoothfollow.angle -= 2;		
							// RepeatButton fires every frame while held, so Delay can be queued
							// many times. DoOnce keeps the tutorial step from advancing more than
							// once.
							Invoke("Delay", 1);						
						}
					}
					
					//Help to down a message
					if(HelpTutorial.RotatClockwise 
						&& PlayerPrefs.GetInt("FinishTutorial") != 1){
						
						if(GUI.RepeatButton(new Rect (Screen.width/5,Screen.width/50,Screen.width/20,Screen.width/20), crotate, none)){
							
							newsmoothfollow.angle += 2;	
							Invoke("Delay1", 1);
						}			
					}					
				}
			}
		}
		
		//Activate The Driving GUIs When the camera start the flythough is disable, only if the btns are showigs
		if(newsmoothfollow.showbtns) {
			multitouch.controls.SetActive(true);
			rigidbody.isKinematic = false;
			disableLoadDrag = true;
			showStart = false;
			started = true;
		}
		
		//use for control the GUIs in the level compleate situation
		if(levelcomplete || lvlcomplete){
			multitouch.controls.SetActive(false);			
		}
	}
	
	private void Delay(){
		
		HelpTutorial.RotatClockwise = true;
		HelpTutorial.RotateAntiClockwise = false;
		
		//To work on the Tutorial
		if(!HelpTutorial.DoOnce){			
			HelpTutorial.number += 1;
			HelpTutorial.DoOnce = true;
		}
	}
	
	private void Delay1(){
		
		// Delay1 resets DoOnce so a later Delay can advance the step again. OnlyOnce guards this
		// step's own increment.
		HelpTutorial.DoOnce = false;
		
		HelpTutorial.RotatClockwise = false;
		HelpTutorial.Accelerate = true;
		
		
		//To work On the Tutorial
		if(!HelpTutorial.OnlyOnce){			
			HelpTutorial.number += 1;
			HelpTutorial.OnlyOnce = true;
		}
	}
}

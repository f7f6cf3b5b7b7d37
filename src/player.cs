using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the bus through four wheel colliders using flags published by the input script; also owns
/// pause, camera cycling and level end handling.
/// </summary>
public class player : MonoBehaviour
{
	public  WheelCollider frontleft;
	public  WheelCollider frontright;
	public  WheelCollider rearleft;
	public  WheelCollider rearright;
	
	public  float speed=0;
	
	public  float [] gearratio;
	public  int currentgear=0;
	
	private float engrpm = 0;
	
	public  Transform com;
	
	bool isaccelarate;
	bool isbrake;
	float steeringangle;
	bool isreverse;
	private bool levelfail=false;
	private bool levelcomplete=false;
	
	string Gearvalue;
	
	public static int camview=1 ;
	
	public static  Vector3 drivepos ; 
	public static Quaternion driverrotation ;
	
	private GameObject driver;
	private float engtorque=250.0f ; 
	public float maxengrpm=3000.0f;
	public float minengrpm=1000.0f;
	private float mass=1000 ;
	public float steerstrength=30;
	
	public static float timeseconds = 0;
	public static int currentlevel;
	
	string levelname;
	
	private GUITexture pausebg;
	public static bool gamepause = false;
	private Vector3 pausePos=new Vector3(0.21f,0.3f,1);
	public GUIStyle pauseStyle;
	private GUITexture pausesymbol;
	public Texture2D camsymbol;
	private float currentspeed;
	
	private float slipForwardFriction;
	private float slipSidewayFriction;
	private float myForwardFriction;
	private float mySidewayFriction;

	private float accel;
	private int appropriategear;
	void Awake(){
		pausesymbol = GameObject.Find ("pause").guiTexture;
		pausesymbol.pixelInset =new Rect(0,0,Screen.width/12,Screen.width/12);
		
		pausebg = GameObject.Find("pausescreen").guiTexture;
		pausebg.gameObject.SetActive(false);
	}
	
	void Start()
	{
		// Lowering the centre of mass by 1.5 units makes the body harder to tip over in turns.
		rigidbody.centerOfMass += new Vector3 (0, -1.5f, 0);
	}
	
	
	void FixedUpdate(){

		slipForwardFriction = 0.05f;
		
		slipSidewayFriction = 0.022f;
		
		// Front wheel stiffness is sampled every physics step and later used as the value to
		// restore when not reversing.
		myForwardFriction = frontleft.forwardFriction.stiffness;
		
		mySidewayFriction = frontleft.sidewaysFriction.stiffness;
		
		
		
		
	
		
		//get all the player values from multitouch class in the keyboard user input respectively accelaration, deaccelartion, steering and gear mechanism.
		isaccelarate =multitouch.accelG ;
		isbrake= multitouch.deAccelG;
		steeringangle=steerworking.wheelAngle;
		isreverse = multitouch.gearG;
		print("isaccc"+isaccelarate);
		print("isbrake"+isbrake);
		
	
		
		// Adds ten times gravity as an extra force on top of normal gravity, pressing the bus onto
		// the road.
		rigidbody.AddForce(Physics.gravity * 10); 
		
		// Engine rpm is the front wheel average times the current ratio; gearratio must be
		// non-empty and currentgear a valid index.
		engrpm =(frontleft.rpm+frontright.rpm)/2*gearratio[currentgear]; 
		
		
		
		// Shifting happens before torque is applied, so torque uses the gear chosen this step.
		shiftgears();
		
		if(isaccelarate)  {
			if(isreverse)//to check if the gear is on reverse to add negative power.
			{
				// Reverse gives front wheels full scaled negative torque and rear wheels half of
				// it.
				accel=-0.1f;
				frontleft.motorTorque = engtorque/gearratio[currentgear]*accel;
				frontright.motorTorque =engtorque/gearratio[currentgear]*accel;
				rearleft.motorTorque =engtorque/gearratio[currentgear]*accel/2;
				rearright.motorTorque =engtorque/gearratio[currentgear]*accel/2;
						
			} else {
				accel =0.25f;
				// Forward mode puts only 0.25 torque directly on the front wheels; drive comes
				// from the rear, which get engtorque/ratio*0.25/2.
				frontleft.motorTorque = accel;
				frontright.motorTorque =accel;
				rearleft.motorTorque =engtorque/gearratio[currentgear]*accel/2;
				rearright.motorTorque =engtorque/gearratio[currentgear]*accel/2;//for rear wheel drive
			}
			
		} else if(isbrake&&accel>=0)//deccelaration function of the game.reduces the power to zero at certain slow rate.
		{
			// Brake shrinks stored accel by a tenth per step: 0.25 becomes 0.225, then 0.2025;
			// the wheels take the reduced torque as in forward mode.
			accel-=accel/10;
			frontleft.motorTorque = accel;
			frontright.motorTorque =accel;
			rearleft.motorTorque =engtorque/gearratio[currentgear]*accel/2;
			rearright.motorTorque =engtorque/gearratio[currentgear]*accel/2;
		} else if(!isbrake&&!isaccelarate)//on the release of both the game control buttons,the bike is at its rest.for perfect delaery.
		{
			// With no input the body velocity is zeroed every step, so the bus stops instantly
			// instead of coasting.
			rigidbody.velocity=Vector3.zero;
		}
		

		
		// Steering uses the Horizontal axis at up to steerstrength degrees, not the touch steering
		// value read above.
		frontleft .steerAngle =steerstrength*Input .GetAxis ("Horizontal");
		frontright.steerAngle =steerstrength*Input.GetAxis ("Horizontal");
 
		driver = GameObject .Find ("Driverpositionnew");
		drivepos= driver.transform.position ;
		driverrotation = transform.rotation;
		
		levelname=Application.loadedLevelName;
		print("levelname"+levelname);
		// Scene names are expected to start with five characters followed by the level number, as
		// in LEVEL12 giving 12; any other form throws in int.Parse.
		currentlevel=int.Parse(levelname.Substring(5));
		print("level :: "+currentlevel);
		
	// Completion is acted on in the next physics step after touching the destination, and only if
	// no obstacle hit occurred.
	if(!levelfail && levelcomplete)
			{
				Application.LoadLevel("levelcomplete");
			}
		
		//this piece of code is responsible for tracking touches on the screen and performing respective action.
		if (Input .GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
		
				
	}
	
	//run the code when bodily collision of rigidbody and colliders occur.
	void OnCollisionEnter(Collision col){
		
 		// Matches by exact object name, so renamed or cloned obstacles (named with a suffix) will
 		// not fail the level.
 		if (col.gameObject.name=="obstacle"){
			print ("Level fail");
			levelfail=true;
			Application.LoadLevel("levelfail");
			print("collie"+col.gameObject);
		}
		if(col.gameObject.name=="Destination"){

			levelcomplete=true;
			print ("Level clear");
		}
	}
	
	//to track the touch for the pause symbol to pause the game.
	void MovementControl(Vector2 position)
	{
		if (pausesymbol.GetScreenRect().Contains(position))
		{
			pausebg.gameObject.SetActive(true);
			// Setting timeScale to 0 freezes FixedUpdate; whatever unpauses must restore it.
			Time.timeScale = 0;
			
		}
		
		// Signed speed estimate from front left wheel radius and rpm; negative rpm means rolling
		// backwards.
		currentspeed = 6*frontleft.radius * frontleft.rpm * 60 / 1000;
		
		ReverseSlip();
	}
	
	void OnGUI(){
		
		
		
		GUIStyle customButton= new GUIStyle();
		customButton.padding=new RectOffset(0,0,0,0);
		if(GUI.Button(new Rect(Screen.width/16,Screen.height/16,Screen.width/8,Screen.height/8),camsymbol,customButton))
		{
			// Cycles the camera view 1, 2, 3, then back to 1; camview is static so it carries over
			// between scenes.
			if (camview<3)
			{camview++;}
			else
			{camview=1;}
		}
		
		GUI.Label (new Rect(Screen.width/3,Screen.height/32,(Screen.width/4),(Screen.height/4)),camview.ToString() );
	}
	
	IEnumerator wait(float sec){
		yield return new WaitForSeconds(sec);
	}
	
	void shiftgears(){
		// Above max rpm, picks the lowest-index gear whose rpm falls under max; if none does, the
		// gear stays.
		if(engrpm>=maxengrpm){
			int  bestgear = currentgear;
			for(int i=0;i<gearratio.Length;i++){
				if(frontleft.rpm*gearratio[i]<maxengrpm){
					bestgear =i;
					break;
				}
			}
			currentgear=bestgear;
		}
		// Below min rpm, searches from the last gear down for one whose rpm exceeds min.
		if(engrpm<=minengrpm){
			appropriategear =currentgear;
			for(int j =gearratio.Length-1;j>=0;j--){
				if(frontleft.rpm*gearratio[j]>minengrpm){
					appropriategear =j;
					break;
				}
			}
			currentgear=appropriategear;
		}
	}
	
		/// <summary>
		/// Chooses slippery front friction when moving backwards and the sampled normal friction
		/// otherwise.
		/// </summary>
		void ReverseSlip() {
		if (currentspeed < 0)
			SetFrontSlip(slipForwardFriction, slipSidewayFriction);
		else
			SetFrontSlip(myForwardFriction, mySidewayFriction);
	}
	
	/// <summary>
	/// Copies stiffness into locals only; the wheel colliders themselves are not modified.
	/// </summary>
	void SetRearSlip(float currentForwardFriction, float currentSidewayFriction) {
		float rearLeftForward = rearleft.forwardFriction.stiffness;
		float rearRightForward = rearright.forwardFriction.stiffness;
		float rearLeftSideways = rearleft.sidewaysFriction.stiffness;
		float rearRightSideways = rearright.sidewaysFriction.stiffness;
		rearLeftForward = currentForwardFriction;
		rearRightForward = currentForwardFriction;
		rearLeftSideways = currentSidewayFriction;
		rearRightSideways = currentSidewayFriction;

	}

	void SetFrontSlip(float currentForwardFriction, float currentSidewayFriction) {
		WheelFrictionCurve frontLeftForward = frontleft.forwardFriction;
		WheelFrictionCurve frontRightForward = frontright.forwardFriction;
		WheelFrictionCurve frontLeftSideways = frontleft.sidewaysFriction;
		WheelFrictionCurve frontRightSideways = frontright.sidewaysFriction;
		frontLeftForward.stiffness = currentForwardFriction;
		frontRightForward.stiffness = currentForwardFriction;
		frontRightSideways.stiffness = currentSidewayFriction;
		frontLeftSideways.stiffness = currentSidewayFriction;
		frontleft.forwardFriction = frontLeftForward;
		frontright.forwardFriction = frontRightForward;
		frontleft.sidewaysFriction = frontLeftSideways;
		frontright.sidewaysFriction = frontRightSideways;

	}
}

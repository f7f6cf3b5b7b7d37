using UnityEngine;

public class steerworking : MonoBehaviour {
	
	//Initiate variables
	public Texture2D wheelTexture;
	/// <summary>
	/// Static, so every instance shares one angle and other scripts can read it. Each Start resets
	/// it to 0.
	/// </summary>
	public static float wheelAngle;
	private bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private Vector2 touchPosition;
	
	//Define setting variables
	private float maximumAngle = 300; //Decrease to 0 if you don't wan't any turn at all
	public float wheelSize = 150;
	public Vector2 deltaPivot = Vector2.zero;
	private float wheelFreeSpeed = 300;
	private int touchId = -1;
	
	//Initiate starting variables
	
	void Start () {
		wheelBeingHeld = false;
		// This rect is in GUI space, with y measured down from the top. Screen.width/16 is integer
		// division.
		wheelPosition = new Rect(Screen.width/16 ,Screen.height/2,Screen.width/4.5f,Screen.width/4.5f);
		
		// Converts the centre into touch space, with y measured up from the bottom. At 1280x720
		// the rect is (80, 360, 284.4, 284.4), so the centre is (222.2, 217.8).
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width*0.5f, Screen.height - wheelPosition.y - wheelPosition.height*0.5f);
		wheelAngle = 0;
	}

	public float GetAngle() {
		return wheelAngle;
	}

	void Update() {	
		Input.multiTouchEnabled = true;
		
		
		if(wheelBeingHeld){ //If wheel is being held
			// If the held finger is missing this frame, touchPosition keeps its last value.
			foreach (Touch touch in Input.touches) { 
				
				if (touch.fingerId == touchId) {
					touchPosition = touch.position;
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						
						wheelBeingHeld = false;

					}
				}
				
			}//End of for
			
			// Vector2.Angle is unsigned, from 0 at top to 180 at bottom, so the side of the centre
			// sets the sign. The value is continuous across the vertical line, and turning right
			// makes wheelAngle negative.
			float touchAngle = Vector2.Angle(Vector2.up,touchPosition - wheelCenter);
			
			if(Vector2.Distance(touchPosition,wheelCenter) > 20){ //This is just to prevent the user from rotating the wheel by touching the very middle as it is very hard to see what value we will get from Vector2.Angle in that case... Try removing it to see the difference.
				
				if (touchPosition.x > wheelCenter.x) 
				wheelAngle -= touchAngle - wheelTempAngle;
				
				else wheelAngle += touchAngle - wheelTempAngle;
				
			}
			
			if(wheelAngle > maximumAngle)
			wheelAngle = maximumAngle;
			
			else if(wheelAngle < -maximumAngle) 
			wheelAngle = -maximumAngle;
			
			// Stored even inside the dead zone, so leaving it causes no jump. Only the change
			// since the last frame is applied.
			wheelTempAngle = touchAngle;
			
		}//End of if
		
		else { //If wheel is not being held
			// The wheel can be grabbed, and springs back, only during the tutorial's steering step
			// or after the tutorial is finished. Otherwise it stays frozen.
			if (HelpTutorial.Steering && PlayerPrefs.GetInt("FinishTutorial") !=1)
			{
				foreach (Touch touch in Input.touches) { 
					
					if(touch.phase == TouchPhase.Began){
						// The touch y is flipped into GUI space so it can be tested against
						// wheelPosition.
						if (wheelPosition.Contains (new Vector2(touch.position.x, Screen.height - touch.position.y))){
						wheelBeingHeld = true;
						if(!HelpTutorial.finishTutorial){
							HelpTutorial.Gear=true;
						}
						wheelTempAngle = Vector2.Angle(Vector2.up,touch.position - wheelCenter);
						touchId = touch.fingerId;
						}
					}
				} 
				
				if(!Mathf.Approximately(0,wheelAngle)){ //If wheel is not at 0 yet, move it back towards 0 at wheelFreeSpeed degrees per second.
					
					float speed = wheelFreeSpeed*Time.deltaTime; 
					
					// Snaps to 0 instead of overshooting. At 60 fps each step is 5 degrees, so a
					// full 300 returns in 1 second.
					if(Mathf.Abs(speed) > Mathf.Abs(wheelAngle)) {
						wheelAngle = 0.0f;
						return;
					}
					
					if (wheelAngle > 0)
					wheelAngle -= speed;
					
					else 
					wheelAngle += speed;
				}
			
			}
			
			// Exclusive with the tutorial branch above, so the spring-back runs at most once per
			// frame.
			if(PlayerPrefs.GetInt("FinishTutorial")==1){

				
				foreach (Touch touch in Input.touches) { 
					
					if(touch.phase == TouchPhase.Began){
						if (wheelPosition.Contains (new Vector2(touch.position.x, Screen.height - touch.position.y))){
							wheelBeingHeld = true;
							if(!HelpTutorial.finishTutorial){
								HelpTutorial.Gear=true;
							}
							wheelTempAngle = Vector2.Angle(Vector2.up,touch.position - wheelCenter);
							touchId = touch.fingerId;
						}
					}
				}	
				
				if(!Mathf.Approximately(0,wheelAngle)){ //If wheel is not at 0 yet, move it back towards 0 at wheelFreeSpeed degrees per second.
					
					float speed = wheelFreeSpeed*Time.deltaTime; 
					
					if(Mathf.Abs(speed) > Mathf.Abs(wheelAngle)) {
						wheelAngle = 0.0f;
						return;
					}
					
					if (wheelAngle > 0)
						wheelAngle -= speed;
					
					else 
						wheelAngle += speed;
				}
			}
		}
		
	}
	
	void OnGUI(){

		// OnGUI can run several times per frame. Clearing Gear right away schedules ShowGear only
		// once.
		if(PlayerPrefs.GetInt("FinishTutorial") != 1 && HelpTutorial.Gear == true && HelpTutorial.gearWithAccel == true){
			Invoke("ShowGear",2f);
			Debug.Log("alex drag down");
			HelpTutorial.Gear = false;
		}

		
		if(multitouch.controls.activeInHierarchy) {
			// Level 1 draws the wheel unrotated until steering is allowed. Other levels always
			// rotate it.
			if(JControlledCar.currentlevel!=1){
				
				Matrix4x4 oldMatrix = GUI.matrix;
				
				//Rotating the wheel according to the wheelAngle
				GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center + (deltaPivot));
				
				GUI.DrawTexture(wheelPosition, wheelTexture); //Drwaing the wheel itself.
				
				GUI.matrix = oldMatrix; //To make sure we restore the GUI.matrix once we've roated the wheel to prevent it from being resized weirdly
			}
			
			else{
				
				Matrix4x4 oldMatrix = GUI.matrix;
				//Rotating the wheel according to the wheelAngle
				if(HelpTutorial.Steering && PlayerPrefs.GetInt("FinishTutorial")!=1){
					
					GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center + (deltaPivot));
				}
				if(PlayerPrefs.GetInt("FinishTutorial")==1){
					
					GUIUtility.RotateAroundPivot(-wheelAngle,wheelPosition.center + (deltaPivot));
				}
				
				GUI.DrawTexture(wheelPosition, wheelTexture); //Drwaing the wheel itself.
				
				GUI.matrix = oldMatrix; //To make sure we restore the GUI.matrix once we've roated the wheel to prevent it from being resized weirdly
			}
		}
	}
	/// <summary>
	/// Moves the tutorial from the steering step to the reverse step. This also stops spring-back
	/// and grabbing until FinishTutorial is 1.
	/// </summary>
	void ShowGear(){
		Debug.Log("show gear");
		HelpTutorial.number++;
		GameObject.Find("Accelerate1").GetComponent<GUITexture>().enabled = false;
		HelpTutorial.DoOnce = false;
		HelpTutorial.OnlyOnce = false;
		HelpTutorial.Steering = false;
		HelpTutorial.Reverse = true;
		HelpTutorial.dragDownOnce = true;
	}
}

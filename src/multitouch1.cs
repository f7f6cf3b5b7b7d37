using UnityEngine;

/// <summary>
/// Reads on-screen buttons, mouse and arrow keys each frame and publishes the result through static
/// flags that other scripts read.
/// </summary>
public class multitouch1 : MonoBehaviour
{

	/// <summary>
	/// Accelerate flag; recomputed from scratch every Update, so it is true only while a button or
	/// key is held.
	/// </summary>
	public static bool  accelG = false ;
	public static bool  deAccelG ;
	/// <summary>
	/// Reverse gear toggle. It is not reset per frame, so it keeps its value until the gear button
	/// is hit again.
	/// </summary>
	public static bool gearG;
	
	public  GUITexture Gbrake ;
	public  GUITexture GDrivee ;
	public  GUITexture Ggear ;
	
	public bool DriveBackwards=false ;
	public bool Drive;
	
	int BTouchCount = 0 ;
	
	bool Released ;

	
	
	
    
    public GUITexture texture;
    public Vector2 size = new Vector2(128, 128);
    private Vector2 pos = new Vector2(0, 0);
    public static float angle;

    private Rect rect;
    private Vector2 pivot;

    private bool rotating;
    private float initialMouseAngle;
    private bool steertouch;
    void MovementControl(Vector2 position)
	{
		//for the acceleration.Permorms this function,when the acceleration button is touched or clicked.
		
		if (GDrivee.GetScreenRect().Contains(position))
		{
			accelG = true ;
			print ("accelaration");
		}
		
//		for the brake.performs this if the brake button is touched.
		if (Gbrake.GetScreenRect().Contains(position))
		{
			deAccelG = true ;
			print ("deaccelaration");
		} 
//		if the gear control function is clicked,sets the value of geargame object flase if is previously true and vice versa.
		if (Ggear.GetScreenRect().Contains(position))
		{
			// Flips once per press: only when the button was free last frame, and once however
			// many touches (or the mouse that mirrors one) cover it.
			if(Released && gearG==false)
			{
				gearG=true;
			} else if(Released && gearG==true)
			{
				gearG=false;
			}
			Released=false;
			BTouchCount++;
		}
		// Steering area is the size-by-size square centred at one eighth of the screen width and
		// half its height.
		if(rect.Contains(position))
		{
			// Once set, steertouch is never cleared in this class, so the rotation branch in OnGUI
			// stays active afterwards.
			steertouch=true;
			print("steer touch"+steertouch);
		}
    }

    void Start()
    {
		gearG=false;
        UpdateSettings();
		
		//scaling each button in the game screen.
		GDrivee.pixelInset =new Rect(0,0,Screen.width/12,Screen.width/12);
		Gbrake.pixelInset =new Rect(0,0,Screen.width/12,Screen.width/12);
		Ggear.pixelInset =new Rect(0,0,Screen.width/12,Screen.width/12);
    }
	
	//for the steering functionality
    void UpdateSettings()
    {
        // Integer division: at 1004 px width the x is 125, not 125.5.
        pos = new Vector2(Screen.width/8, Screen.height/2);
        rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
        pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
    }

    void OnGUI()
    {
        // In the editor the game view can be resized at runtime, so the steering rect is
        // recomputed each GUI pass there.
        if (Application.isEditor)
        {
            UpdateSettings();
        }
		
		//if something is touched the steer button then it is rotated at an angle.
        if(steertouch)
        {
            // The wheel is drawn rotated, then GUI.matrix is restored so later GUI calls draw unrotated.
            Matrix4x4 savedMatrix = GUI.matrix;

            GUIUtility.RotateAroundPivot(angle, pivot);
            GUI.DrawTexture(rect, texture.texture);
            GUI.matrix = savedMatrix;
        }
    }
	
	
	//check for various touches in the screen and accordingly modify the game values.
	// The touches is foremost stored to the default false,then touches are checked for.
	void Update(){
		print("value of gear"+gearG);
		// Reset before scanning input so a released button reads as false on this frame.
		accelG = false;
		deAccelG = false;
		Released = BTouchCount == 0;
		BTouchCount = 0;

		// Set each frame so every finger is reported and each can press a different button at
		// once.
		Input.multiTouchEnabled = true ;
		for (int i = 0; i < Input.touchCount; i++) {
			
				MovementControl(Input.touches[i].position);
		}
		
		// Mouse is handled as one more touch, which lets the buttons work in the editor; on
		// devices that emulate the mouse from touch this can run MovementControl twice for one
		// finger.
		if (Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition) ;
		}
		
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG=true;
			print("SpaceGotPressed");
		}
		
		if(Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG = true;
			print("SpaceGotPressed");
		}
		
	}
	
	

}

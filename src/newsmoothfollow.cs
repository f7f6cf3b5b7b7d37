/*
 * Camera controller for the driving scene. Awake spawns the selected vehicle prefab from Resources
 * at a marker, and each frame Update reads JControlledCar.camview to place the camera in one of
 * several modes. Mode 1 looks at the player from a smoothed offset, mode 2 is parented at the
 * driver marker, modes 3 and 4 are follow cameras at two heights, and mode 5 drifts toward the
 * player. An 8-second coroutine ends the intro through SkipIt unless showbtns is already set;
 * SkipIt also starts the timer. OnGUI draws that timer as mm:ss, and on level completion Update
 * copies the text into gameEnum.time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class newsmoothfollow : MonoBehaviour
{
    public Transform Player1;

    public Vector3 relCameraPos;

    private float relCameraPosMag;

    private Vector3 newPos;

    /// <summary>
    /// Mode 4 resets these to 12 and 10, and mode 3 lowers the height to 5.
    /// </summary>
    private float distance = 12f;

    private float height = 10f;

    public float heightDamping = 2f;

    public float rotationDamping = 3f;

    private int camviewvalue;

    private Vector3 camview1;

    private Vector3 driverposition;

    private Quaternion driverot;

    private GUITexture drivertex;

    private GameObject truck;

    private string selectedtruck;

    private GameObject playerpos;

    public string[] loads;

    /// <summary>
    /// Static, and false during the intro. While it is false, Update deactivates the pedal controls
    /// every frame and OnGUI hides the timer.
    /// </summary>
    public static bool showbtns;

    private GameObject driver1;

    public GameObject Help;

    public static bool isnotReset = true;

    /// <summary>
    /// Subtracted from the player's yaw in Cam. With 180 the camera sits distance units along the
    /// player's own forward direction, looking back at it.
    /// </summary>
    public static float angle = 176f;

    private GameObject intropos;

    public float smooth1 = 6f;

    public static int totalLoadCount;

    public GameObject Driver;

    public static float startTime;

    public static float restSeconds;

    public static int roundedRestSeconds;

    private int displaySeconds;

    private int displayMinutes;

    private int countDownSeconds;

    private GUIStyle myStyle = new GUIStyle();

    private string text;

    private float waittime;

    private Font myFont;

    /// <summary>
    /// The driver overlay is found before it is deactivated, because Find skips inactive objects.
    /// Resources.Load returns null for an unknown prefab name, and Instantiate then throws. Player1
    /// is looked up by the name truck after spawning, so that object can come from the prefab.
    /// angle is static, so it is set back to 180 on each scene load.
    /// </summary>
    private void Awake()
    {
        showbtns = false;
        intropos = GameObject.Find("Introcam");
        StartCoroutine(wait1(8f));
        drivertex = GameObject.Find("driver").guiTexture;
        drivertex.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        drivertex.gameObject.SetActive(false);
        playerpos = GameObject.Find("Playerpos");
        selectedtruck = selectedBikeData.selectedbike;
        if (selectedtruck == null)
        {
            selectedtruck = "Bus1";
        }

        truck = UnityEngine.Object.Instantiate(Resources.Load(selectedtruck)) as GameObject;
        truck.transform.position = playerpos.transform.position;
        truck.transform.rotation = playerpos.transform.rotation;
        Player1 = GameObject.Find("truck").transform;
        myFont = Resources.Load("ALLSTAR4_2") as Font;
        driver1 = GameObject.Find("Driverposition1");
        angle = 180f;
        if (JControlledCar.currentlevel == 1 && PlayerPrefs.GetInt("FinishTutorial") == 1)
        {
            Debug.Log("in helppopup");
            StartCoroutine(waitToRemoveHelp());
        }

        Driver = GameObject.Find("Driverposition");
    }

    private IEnumerator waitToRemoveHelp()
    {
        yield return new WaitForSeconds(2f);
        JControlledCar.HelpPop.SetActive(true);
    }

    /// <summary>
    /// Ends the intro only if showbtns is still false after sec seconds, so an earlier SkipIt is
    /// not run a second time.
    /// </summary>
    private IEnumerator wait1(float sec)
    {
        camviewvalue = 1;
        yield return new WaitForSeconds(sec);
        if (!showbtns)
        {
            JControlledCar.camview = 4;
            Debug.Log("anim completed");
            if (JControlledCar.currentlevel == 1 && PlayerPrefs.GetInt("FinishTutorial") != 1)
            {
                Debug.Log("show help");
                JControlledCar.HelpPop.SetActive(false);
                Help.SetActive(true);
            }

            SkipIt();
        }
    }

    /// <summary>
    /// Static so other scripts can end the intro early. Resetting startTime here makes the timer
    /// start when play begins.
    /// </summary>
    public static void SkipIt()
    {
        JControlledCar.camview = 4;
        ResetTimer();
        showbtns = true;
        JControlledCar.isskip = false;
    }

    private void Update()
    {
        if (!showbtns)
        {
            multitouch.controls.SetActive(false);
        }

        // The camera mode is reread every frame, then level completion and passcamera can override
        // it to 1 for this frame.
        camviewvalue = JControlledCar.camview;
        driverposition = JControlledCar.drivepos;
        driverot = JControlledCar.driverrotation;
        if (JControlledCar.levelcomplete)
        {
            // Copies the last drawn timer text each frame, so gameEnum.time holds the time shown
            // when the level ended.
            gameEnum.time = text;
            transform.position =
                Vector3.Lerp(transform.position, driver1.transform.position, 0.5f * Time.deltaTime);
            camviewvalue = 1;
            Player1 = GameObject.Find("offflight").transform;
        }

        if (camviewvalue == 5)
        {
            showbtns = false;
            transform.position = Vector3.Lerp(transform.position, Player1.position, 0.5f * Time.deltaTime);
            SmoothLookAt();
            camera.farClipPlane = 500f;
        }

        if (JControlledCar.passcamera)
        {
            camera.farClipPlane = 250f;
            camviewvalue = 1;
        }

        if (camviewvalue == 1)
        {
            camera.farClipPlane = 250f;
            // relCameraPos is eased toward this target. The camera moves to newPos only while
            // passcamera is set; otherwise it stays in place and just turns toward the player.
            camview1 = new Vector3(-250f * Time.deltaTime, 8f, 10f);
            relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f * Time.deltaTime);
            if (JControlledCar.passcamera)
            {
                transform.position = Vector3.Lerp(transform.position, newPos, smooth1 / 5f * Time.deltaTime);
            }

            SmoothLookAt();
            drivertex.gameObject.SetActive(false);
            camera.fieldOfView = 60f;
            transform.parent = null;
        }
        else if (camviewvalue == 2)
        {
            camera.farClipPlane = 250f;
            drivertex.gameObject.SetActive(true);
            camview1 = driverposition;
            // Snaps to the driver position and parents the camera to the driver marker each frame,
            // with a wider 70° view and the driver overlay shown.
            transform.position = driverposition;
            transform.localEulerAngles = Vector3.zero;
            transform.parent = Driver.transform;
            camera.fieldOfView = 70f;
            angle = 180f;
        }
        else if (camviewvalue == 4)
        {
            camera.farClipPlane = 250f;
            angle = 180f;
            height = 10f;
            distance = 12f;
            Cam();
            drivertex.gameObject.SetActive(false);
            camera.fieldOfView = 60f;
            transform.parent = null;
        }
        else if (camviewvalue == 3)
        {
            camera.farClipPlane = 250f;
            height = 5f;
            Cam();
            drivertex.gameObject.SetActive(false);
            camera.fieldOfView = 60f;
            transform.parent = null;
        }

        // Five points from the offset position up to the point above the player. ViewingPosCheck
        // stores the point it gets and returns true, so the loop stops at checkPoints[0] and
        // newPos becomes Player1.position + relCameraPos for mode 1 to use next frame.
        Vector3 standardPos = Player1.position + relCameraPos;
        Vector3 abovePos = Player1.position + Vector3.up * relCameraPosMag;
        Vector3[] checkPoints = new Vector3[5];
        checkPoints[0] = standardPos;
        checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
        checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
        checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
        checkPoints[4] = abovePos;
        for (int i = 0; i < checkPoints.Length; i++)
        {
            if (ViewingPosCheck(checkPoints[i]))
            {
                break;
            }
        }
    }

    private bool ViewingPosCheck(Vector3 checkPos)
    {
        newPos = checkPos;
        return true;
    }

    /// <summary>
    /// Turns toward the player by the fraction smooth1 * deltaTime, which is 0.1 at 60 fps with
    /// smooth1 = 6.
    /// </summary>
    private void SmoothLookAt()
    {
        Vector3 forward = Player1.position - transform.position;
        Quaternion lookAtRotation = Quaternion.LookRotation(forward, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
    }

    private void OnGUI()
    {
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.white;
        myStyle.fontSize = 20;
        if (showbtns)
        {
            // Rest time is countDownSeconds minus the seconds since ResetTimer. Abs on both parts
            // shows negative values without a sign: -75.3 rounds up to -75 and displays as 01:15.
            float elapsed = Time.time - startTime;
            restSeconds = countDownSeconds - elapsed;
            if (restSeconds == 60f)
            {
                print("One Minute Left");
            }

            roundedRestSeconds = Mathf.CeilToInt(restSeconds);
            displaySeconds = Math.Abs(roundedRestSeconds % 60);
            displayMinutes = Math.Abs(roundedRestSeconds / 60);
            text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
            // Drawn from the screen centre horizontally, one twentieth of the height from the top.
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 20, Screen.width / 3, Screen.height / 3), text,
                myStyle);
        }
    }

    public static void ResetTimer()
    {
        startTime = Time.time;
    }

    private void Cam()
    {
        // A destroyed or unassigned Unity object tests false, so the camera stays where it is.
        if (!Player1)
        {
            return;
        }

        float wantedRotationAngle = Player1.eulerAngles.y - angle;
        float wantedHeight = Player1.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // LerpAngle takes the short way round, so 350° to 10° passes through 0°. Each frame closes
        // rotationDamping * deltaTime of the gap, and height closes heightDamping * deltaTime.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
        // Position is the player minus the damped yaw's forward times distance. The height is then
        // replaced by the damped height, so vertical motion lags behind turning.
        transform.position = Player1.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(Player1);
    }
}

/*
 * Turns touches, the mouse and the arrow keys into the static pedal flags accelG and deAccelG, and
 * swaps the drive and brake button textures to show which pedal is pressed. Update clears both
 * flags each frame, then sets them from every touch, the held mouse button and the arrow keys.
 * Outside level 1, or once the FinishTutorial preference is 1, pressing a pedal simply sets its
 * flag. In the level-1 tutorial a press counts only when HelpTutorial's step flags allow it, and
 * it queues delayed Invoke callbacks. These callbacks move HelpTutorial.number and the step flags
 * forward and end in CompletedTutorial, which reveals hidden controls and saves the finished
 * state.
 */
using System;
using UnityEngine;

public class multitouch : MonoBehaviour
{
    /// <summary>
    /// Rewritten in every Update, so readers see only the current frame's presses. gearG is only
    /// reset here, in Start.
    /// </summary>
    public static bool accelG;
    public static bool deAccelG;
    public static bool gearG;

    public GUITexture Gbrake;

    public GUITexture GDrivee;

    /// <summary>
    /// Index 0 is drive pressed, 1 drive idle, 2 brake pressed and 3 brake idle, so at least four
    /// textures are needed.
    /// </summary>
    public Texture2D[] TexBrakeDrive;

    public bool DriveBackwards;

    public bool Drive;

    private int BTouchCount;

    private bool Released;

    private GameObject gearsetup;

    /// <summary>
    /// Found and deactivated in Start. While it is inactive, MovementControl ignores all input.
    /// </summary>
    public static GameObject controls;

    private GUITexture help;

    private void MovementControl(Vector2 position)
    {
        if (controls.activeInHierarchy)
        {
            // Normal play applies both outside level 1 and in level 1 once FinishTutorial is 1.
            // Only an unfinished level 1 reaches the tutorial branch.
            if (JControlledCar.currentlevel != 1)
            {
                if (GDrivee.GetScreenRect().Contains(position) && controls.activeInHierarchy)
                {
                    accelG = true;
                }

                if (Gbrake.GetScreenRect().Contains(position) && controls.activeInHierarchy)
                {
                    deAccelG = true;
                }
            }
            else if (JControlledCar.currentlevel == 1 && PlayerPrefs.GetInt("FinishTutorial") == 1)
            {
                if (GDrivee.GetScreenRect().Contains(position) && controls.activeInHierarchy)
                {
                    accelG = true;
                }

                if (Gbrake.GetScreenRect().Contains(position) && controls.activeInHierarchy)
                {
                    deAccelG = true;
                }
            }
            else
            {
                // Each tutorial condition is tested on its own, and this runs on every frame the
                // pedal is held, so the same Invoke is queued many times. The once-flags
                // (checkOnce, doonce1, DoOnce, OnlyOnce) keep the step counter from rising on each
                // queued call.
                if (GDrivee.GetScreenRect().Contains(position) && controls.activeInHierarchy)
                {
                    if (HelpTutorial.Steering && HelpTutorial.Accelerate)
                    {
                        accelG = true;
                        HelpTutorial.gearWithAccel = true;
                    }

                    if (HelpTutorial.Reverse && changetexture.gearDown && HelpTutorial.Accelerate)
                    {
                        accelG = true;
                        Debug.Log("gearup");
                        if (!HelpTutorial.checkOnce)
                        {
                            Invoke("GearUP", 2f);
                            HelpTutorial.checkOnce = true;
                        }
                    }

                    if (HelpTutorial.GearUp && !changetexture.gearUp1 && HelpTutorial.Accelerate)
                    {
                        accelG = true;
                        Invoke("Health", 2f);
                    }

                    if (!HelpTutorial.Steering && !HelpTutorial.Reverse && HelpTutorial.Accelerate)
                    {
                        accelG = true;
                        Invoke("DelayForBreak", 1f);
                    }
                }

                // During the tutorial the brake counts only in the brake step.
                if (Gbrake.GetScreenRect().Contains(position) && controls.activeInHierarchy && HelpTutorial.Break)
                {
                    deAccelG = true;
                    Invoke("DelayForSteering", 1f);
                }
            }
        }
    }

    /// <summary>
    /// Runs 2 s after the accelerator is used in the reverse step with the gear down. It clears
    /// doonce1 so Health can later queue completion, and onetime keeps the counter increase and
    /// gearUp1 to a single time.
    /// </summary>
    private void GearUP()
    {
        HelpTutorial.doonce1 = false;
        HelpTutorial.GearUp = true;
        if (!HelpTutorial.onetime)
        {
            HelpTutorial.number++;
            changetexture.gearUp1 = true;
            HelpTutorial.onetime = true;
        }
    }

    /// <summary>
    /// Clearing GearUp ends the condition that keeps queueing Health. doonce1 makes sure
    /// CompletedTutorial is queued only once from here.
    /// </summary>
    private void Health()
    {
        HelpTutorial.showHealth = true;
        HelpTutorial.OnlyOnce = false;
        HelpTutorial.GearUp = false;
        if (!HelpTutorial.doonce1)
        {
            Invoke("CompletedTutorial", 2f);
            HelpTutorial.doonce1 = true;
        }
    }

    /// <summary>
    /// Hides the health display and increases the step counter once per OnlyOnce reset. Unlike
    /// Health, it queues CompletedTutorial on every call.
    /// </summary>
    private void DriveSafe()
    {
        HelpTutorial.showHealth = false;
        HelpTutorial.DriveSafe = true;
        if (!HelpTutorial.OnlyOnce)
        {
            HelpTutorial.number++;
            HelpTutorial.OnlyOnce = true;
        }

        Invoke("CompletedTutorial", 2f);
    }

    /// <summary>
    /// Turns on children 2, 3 and 5 of the controls object, so it needs at least six children.
    /// Saving FinishTutorial as 1 sends the touch and up-arrow paths to normal play from then on,
    /// in later sessions too. HelpTutorial.finishTutorial does the same for the down arrow.
    /// </summary>
    private void CompletedTutorial()
    {
        controls.transform.GetChild(2).gameObject.SetActive(true);
        controls.transform.GetChild(3).gameObject.SetActive(true);
        controls.transform.GetChild(5).gameObject.SetActive(true);
        HelpTutorial.Steering = false;
        PlayerPrefs.SetInt("FinishTutorial", 1);
        HelpTutorial.finishTutorial = true;
        HelpTutorial.MoreCamAngle = false;
        HelpTutorial.RotatClockwise = false;
        HelpTutorial.RotateAntiClockwise = false;
        HelpTutorial.Reverse = false;
    }

    /// <summary>
    /// Moves from the accelerate step to the brake step. Once Accelerate is false, the
    /// accelerate-only condition stops queueing this method. Clearing OnlyOnce lets
    /// DelayForSteering raise the counter.
    /// </summary>
    private void DelayForBreak()
    {
        HelpTutorial.Accelerate = false;
        HelpTutorial.Break = true;
        if (!HelpTutorial.DoOnce)
        {
            HelpTutorial.number++;
            HelpTutorial.DoOnce = true;
        }

        HelpTutorial.OnlyOnce = false;
    }

    /// <summary>
    /// Mirrors DelayForBreak. Each one clears the other's once-flag, so each step change raises the
    /// counter once.
    /// </summary>
    private void DelayForSteering()
    {
        HelpTutorial.Break = false;
        HelpTutorial.Steering = true;
        HelpTutorial.Accelerate = true;
        if (!HelpTutorial.OnlyOnce)
        {
            HelpTutorial.number++;
            GameObject.Find("Accelerate1").GetComponent<GUITexture>().enabled = true;
            HelpTutorial.OnlyOnce = true;
        }

        HelpTutorial.DoOnce = false;
    }

    private void Start()
    {
        gearG = false;
        // Sizes use integer division on the width. At 1280x720 the drive button is 142 by about
        // 205.7 px and the brake is 106 by 120 px.
        GDrivee.pixelInset = new Rect(0f, 0f, Screen.width / 9, Screen.height / 3.5f);
        Gbrake.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.height / 6);
        // Found before being deactivated, because Find cannot see inactive objects.
        controls = GameObject.Find("NewPlayareabtns");
        controls.SetActive(false);
    }

    private void Update()
    {
        // Cleared first, so a pedal that is no longer pressed reads false this frame.
        accelG = false;
        deAccelG = false;
        Input.multiTouchEnabled = true;
        // Every touch is tested, so two fingers can hold both pedals at once.
        for (int i = 0; i < Input.touchCount; i++)
        {
            MovementControl(Input.touches[i].position);
        }

        // GetMouseButton stays true while held, so holding the mouse down keeps a pedal pressed.
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }

        // Textures are chosen before the arrow keys are read, so they show only touch and mouse
        // presses.
        GDrivee.texture = accelG ? TexBrakeDrive[0] : TexBrakeDrive[1];
        Gbrake.texture = deAccelG ? TexBrakeDrive[2] : TexBrakeDrive[3];
        // The keyboard tutorial path checks changetexture.swipegear instead of the gear flags used
        // for touch, and it queues DelayForBreak after 0.5 s instead of 1 s.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            if (PlayerPrefs.GetInt("FinishTutorial") != 1)
            {
                if (HelpTutorial.Steering && HelpTutorial.Accelerate)
                {
                    accelG = true;
                    HelpTutorial.gearWithAccel = true;
                }

                if (HelpTutorial.Reverse && changetexture.swipegear && HelpTutorial.Accelerate)
                {
                    accelG = true;
                    if (!HelpTutorial.checkOnce)
                    {
                        Invoke("GearUP", 2f);
                        HelpTutorial.checkOnce = true;
                    }
                }

                if (HelpTutorial.GearUp && !changetexture.swipegear && HelpTutorial.Accelerate)
                {
                    accelG = true;
                    Invoke("Health", 2f);
                }

                if (!HelpTutorial.Steering && !HelpTutorial.Reverse && HelpTutorial.Accelerate)
                {
                    accelG = true;
                    Invoke("DelayForBreak", 0.5f);
                }
            }

            if (PlayerPrefs.GetInt("FinishTutorial") == 1)
            {
                accelG = true;
            }
        }

        // The down arrow checks HelpTutorial.finishTutorial, while the up arrow checks the saved
        // preference.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            if (!HelpTutorial.finishTutorial && HelpTutorial.Break)
            {
                deAccelG = true;
                Invoke("DelayForSteering", 1f);
            }

            if (HelpTutorial.finishTutorial)
            {
                deAccelG = true;
            }
        }
    }

    private void OnMouseDrag()
    {
    }
}

using UnityEngine;

/// <summary>
/// Gear lever of the control panel. A touch that begins on the lever and ends lower engages
/// reverse; one that ends higher engages drive. The lever shows the picture of the engaged gear.
/// </summary>
public class changetexture : MonoBehaviour {

	public static bool swipegear;
	public static bool gearDown;
	public static bool gearUp1;
	public static bool park;
	public static bool isright;

	public Texture2D driveTexture;
	public Texture2D reverseTexture;

	private int touchId = -1;
	private float touchStartY;

	void Start () {
		// Each level starts in drive.
		swipegear = false;
		gearDown = false;
		guiTexture.texture = driveTexture;
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && guiTexture.GetScreenRect().Contains(touch.position)) {
				touchId = touch.fingerId;
				touchStartY = touch.position.y;
			}
			if (touch.fingerId == touchId && touch.phase == TouchPhase.Ended) {
				touchId = -1;
				if (touch.position.y < touchStartY) {
					swipegear = true;
					gearDown = true;
					guiTexture.texture = reverseTexture;
				}
				else if (touch.position.y > touchStartY) {
					swipegear = false;
					gearDown = false;
					gearUp1 = false;
					guiTexture.texture = driveTexture;
				}
			}
		}
	}
}

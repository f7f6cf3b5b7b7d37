using UnityEngine;

/// <summary>
/// Cleared by JControlledCar when a stop ends; nothing reads it.
/// </summary>
public class moveto : MonoBehaviour {

	public static bool dest1crowd;
}

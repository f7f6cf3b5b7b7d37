using UnityEngine;

/// <summary>
/// Set by JControlledCar; nothing reads it.
/// </summary>
public class waypoints : MonoBehaviour {

	public static bool islanded;
}

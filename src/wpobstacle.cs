using UnityEngine;

/// <summary>
/// Set by JControlledCar when the bus passes each bus trigger; nothing reads them.
/// </summary>
public class wpobstacle : MonoBehaviour {

	public static bool bus1trigger;
	public static bool bus2trigger;
	public static bool bus3trigger;
	public static bool bus4trigger;
}

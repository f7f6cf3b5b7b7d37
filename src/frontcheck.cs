using UnityEngine;

/// <summary>
/// Front sensor of the bus: isfront names the stop marker it is in (checkfront1 ... checkfrontfinal),
/// and JControlledCar docks when it matches the back sensor's marker.
/// </summary>
public class frontcheck : MonoBehaviour {

	public static string isfront = "";

	void Start () {
		isfront = "";
	}

	void OnTriggerEnter (Collider other) {
		isfront = other.gameObject.name;
	}

	void OnTriggerExit (Collider other) {
		isfront = "";
	}
}

using UnityEngine;

/// <summary>
/// Back sensor of the bus: isback names the stop marker it is in (checkback1 ... checkbackfinal).
/// </summary>
public class backcheck : MonoBehaviour {

	public static string isback = "";

	void Start () {
		isback = "";
	}

	void OnTriggerEnter (Collider other) {
		isback = other.gameObject.name;
	}

	void OnTriggerExit (Collider other) {
		isback = "";
	}
}

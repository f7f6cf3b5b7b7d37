using UnityEngine;

/// <summary>
/// Garage: shows only the bus at clickCount, and the arrows step clickCount through the five buses.
/// selectedBikeData sells the bus on display by this index.
/// </summary>
public class SelectCar : MonoBehaviour {

	public static int clickCount;

	private GameObject[] buses;
	private GUITexture rightArrow;
	private GUITexture leftArrow;

	void Start () {
		buses = new GameObject[] { GameObject.Find ("Bus1"), GameObject.Find ("Bus2"), GameObject.Find ("Bus3"), GameObject.Find ("Bus4"), GameObject.Find ("Bus5") };
		rightArrow = GameObject.Find ("RightArrow").guiTexture;
		leftArrow = GameObject.Find ("LeftArrow").guiTexture;
	}

	void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			MovementControl(Input.mousePosition);
		}

		// Every frame, as clickCount is also reset by the garage and the level picker.
		for (int i = 0; i < buses.Length; i++)
		{
			buses[i].SetActive(i == clickCount);
		}
	}

	void MovementControl(Vector2 position)
	{
		if (rightArrow.GetScreenRect().Contains(position) && clickCount < buses.Length - 1)
		{
			clickCount++;
		}
		if (leftArrow.GetScreenRect().Contains(position) && clickCount > 0)
		{
			clickCount--;
		}
	}
}

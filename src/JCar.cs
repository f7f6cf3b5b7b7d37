using UnityEngine;

public enum JWheelType { Front, Back, All }

/// <summary>
/// A wheel of the car: its collider, and whether it is a front (steering) wheel.
/// </summary>
[System.Serializable]
public class WheelData {
	public WheelCollider col;
	public bool front;
}

/// <summary>
/// Base of JControlledCar: the gears, the motor rpm, and the steering and torque put on the wheels.
/// Gear 0 is the reverse gear, so its ratio is negative.
/// </summary>
public class JCar : MonoBehaviour {

	public JWheelType wheelDrive = JWheelType.Back;
	public WheelData[] wheels;

	private float[] gearRatios = { -3.5f, 3.5f, 2.2f, 1.5f, 1f };
	private float maxSteerAngle = 30f;
	private float engineTorque = 150f;
	private int gear = 1;

	public int CurrentGear {
		get { return gear; }
	}

	/// <summary>
	/// The driven wheels' mean rpm through the current ratio.
	/// </summary>
	public float MotorRPM {
		get {
			float rpm = 0;
			int driven = 0;
			foreach (WheelData wheel in wheels) {
				if (IsDriven(wheel)) {
					rpm += wheel.col.rpm;
					driven++;
				}
			}
			return driven == 0 ? 0 : Mathf.Abs(rpm / driven * gearRatios[gear]);
		}
	}

	public void ShiftUp() {
		if (gear < gearRatios.Length - 1) {
			gear++;
		}
	}

	public void ShiftDown() {
		if (gear > 0) {
			gear--;
		}
	}

	/// <summary>
	/// steer from -1 to 1 turns the front wheels; torque goes through the current ratio to the
	/// wheels that wheelDrive names, and the others get none.
	/// </summary>
	public void HandleMotor(float steer, float torque) {
		foreach (WheelData wheel in wheels) {
			if (wheel.front) {
				wheel.col.steerAngle = steer * maxSteerAngle;
			}
			wheel.col.motorTorque = IsDriven(wheel) ? torque * engineTorque * gearRatios[gear] : 0;
		}
	}

	private bool IsDriven(WheelData wheel) {
		return wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == wheel.front;
	}
}

/*
 * Spins a cube about the down axis at slowSpeed. A click switches it to the right axis and raises
 * the speed by 2 per frame up to fastSpeed, then lowers it by 1 per frame, restoring the down axis
 * at slowSpeed.
 */
using UnityEngine;

public class RotateCube : MonoBehaviour {

	bool isSpeedingUp;
	float currentSpeed;
	public float slowSpeed = 10;
	public float fastSpeed = 100;
	public bool isEnabled = true;
	private Vector3 axis = Vector3.down;

	void Awake () {
		currentSpeed = slowSpeed;
	}

	void Update () {
		if(isEnabled)
		{
			if (isSpeedingUp && currentSpeed >= fastSpeed) {
				isSpeedingUp = false;
			} 
			else if (isSpeedingUp && currentSpeed <= fastSpeed) {
				currentSpeed += 2;
			} 
			else if (!isSpeedingUp && currentSpeed > slowSpeed) {
				currentSpeed--;
			} 
			else if (currentSpeed == slowSpeed && axis != Vector3.down) {
				axis = Vector3.down;
			}
			transform.Rotate (axis * Time.deltaTime * currentSpeed);
		}
	}
	/// <summary>
	/// A click during a speed-up is ignored, while one during the slowdown restarts the ramp.
	/// </summary>
	public void OnClick() {
		if (!isSpeedingUp) {
			isSpeedingUp = true;
			axis = Vector3.right;
		}
	}
	public void SetRotation(bool opt) {
		isEnabled = opt;
	}
}

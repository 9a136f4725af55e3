/*
 * Drives this object from string commands and the calendar. Swipes move a clamped horizontal step
 * that LateUpdate eases toward, and they also set the spin direction. Taps are raycast so that
 * tagged cubes get clicked. The string "yes" versus any other value toggles cube rotation, snow
 * and background renderers. Every LateUpdate also shows snow only in December and January.
 */
using UnityEngine;

public class HomeSwitch : MonoBehaviour {

	private float camOffsetFactor;
	private Vector3 newPosition;
	public TextMesh touchCoord;
	public TextMesh SwipeCoord;
	public float scaleFactor = 1.0F;
	public float camSpeed = .1f;
	public float camRotateSpeed = 5.0f;
	public float camSpinForce = 50.0F;
	public int camMoves = 1;
	private int Direction = 1;
	private string txtDirection = string.Empty;
	private int CurrMonth = System.DateTime.Now.Month;
	
	void LateUpdate () {
		// The target x is the step count times scaleFactor, and y and z keep their current values,
		// so only x is eased.
		newPosition = new Vector3 (camOffsetFactor*scaleFactor, transform.position.y, transform.position.z);
		// Covers camSpeed of the remaining gap each frame: with 0.1 and a 1-unit gap, it moves
		// 0.1, then 0.09.
		transform.position = Vector3.Lerp(transform.position, newPosition, camSpeed);
		transform.Rotate(Vector3.up * Time.deltaTime * (camRotateSpeed * Direction));

		CurrMonth = System.DateTime.Now.Month;

		// Month 12 or 1 shows snow, while month 11 hides it.
		if(CurrMonth > 11 || CurrMonth < 2)
			SetWeather("yes");
		else
			SetWeather("no");
	}
	
	public void SetCamOffset (string swipe) {
		if(swipe == "RIGHT" )
		{
			// Clamps the step to -camMoves..camMoves, but torque is still added at the limit.
			if(camOffsetFactor > -camMoves)
				camOffsetFactor = camOffsetFactor-1;
			Direction = 1;
			transform.rigidbody.AddTorque(0, camSpinForce * Direction, 0);
		}
		else if(swipe == "LEFT" )
		{
			if(camOffsetFactor < camMoves)
				camOffsetFactor = camOffsetFactor+1;
			Direction = -1;
			transform.rigidbody.AddTorque(0, camSpinForce * Direction, 0);
		}
	}

	public void SetRotation (string opt) {
		// Only the exact string "yes" enables rotation, and any other value disables it on every
		// tagged cube.
		if(opt == "yes")
		{
			foreach (GameObject cube in GameObject.FindGameObjectsWithTag("CubeTag"))
			{
				cube.GetComponent<RotateCube>().SetRotation(true);
			}
		}
		else
		{
			foreach (GameObject cube in GameObject.FindGameObjectsWithTag("CubeTag"))
			{
				cube.GetComponent<RotateCube>().SetRotation(false);
			}
		}
	}

	public void SetWeather (string show) {
		if(show == "yes")
		{
			foreach (GameObject snowpoint in GameObject.FindGameObjectsWithTag("snow"))
			{
				snowpoint.renderer.enabled = true;
			}
		}
		else
		{
			foreach (GameObject snowpoint in GameObject.FindGameObjectsWithTag("snow"))
			{
				snowpoint.renderer.enabled = false;
			}
		}
	}

	public void CheckUserTouch(string position)
	{
		// Expects text like "x,y", and a missing part or non-numeric text makes the indexing or
		// float.Parse throw.
		string[] strPosition = position.Split(',');

		// Subtracts y from Screen.height so that a y measured from the top becomes Unity's
		// bottom-origin screen y.
		Vector2 tapPoint = new Vector2(float.Parse(strPosition[0]), Screen.height - float.Parse(strPosition[1]));
		Ray ray = Camera.main.ScreenPointToRay(tapPoint);
		RaycastHit hit;
		// Only the nearest hit is tested, so a cube behind another collider is not clicked.
		if (Physics.Raycast(ray, out hit) && hit.collider.CompareTag("CubeTag")) {
			hit.collider.GetComponent<RotateCube>().OnClick();
		}
	}

	public void Bg (string show) {
		if(show == "yes")
		{
			foreach (GameObject background in GameObject.FindGameObjectsWithTag("Background"))
			{
				background.renderer.enabled = true;
			}
		}
		else
		{
			foreach (GameObject background in GameObject.FindGameObjectsWithTag("Background"))
			{
				background.renderer.enabled = false;
			}
		}
	}
}

/*
 * Test harness. On-screen buttons reload the scene or raise and lower a speed multiplier, and
 * releasing the left mouse button launches the object's rigidbody up and to the right.
 */
using UnityEngine;

public class ProjectileTest : MonoBehaviour 
{
	public GUIText speedGUI;
	public float power;
	public float speed = 1f;

	void OnGUI()
	{
		if (GUI.Button(new Rect(100f, 100f, 100f, 50f), "Reset")) {
			Application.LoadLevel(Application.loadedLevel);
		}
		if (GUI.Button(new Rect(100f, 200f, 100f, 50f), "+++")) {
			speed ++;
		}
		if (GUI.Button(new Rect(100f, 300f, 100f, 50f), "---")) {
			speed --;
		}
		speedGUI.text = "Speed : " + speed.ToString();
	}

	void Update()
	{
		if (Input.GetMouseButtonUp(0)) {
			power = 10f;
			transform.GetComponent<Rigidbody>().isKinematic = false;
			Vector3 dir = new Vector3(1f, 1f, 0f);
			// With power 10 and speed 1 the velocity is (10, 10, 0); with speed 2 it is (20, 20,
			// 0).
			transform.GetComponent<Rigidbody>().velocity =  dir * power * speed;
		}
	}
}

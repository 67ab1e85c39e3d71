/*
 * Each frame, places the PlayerCamera object 15 units above and 15 behind this object, with a
 * 30-degree tilt set once in Start.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Vector3 cameraFollowOffset = new Vector3(0, 15, -15);
	public Camera followCamera;
	
	public void Start()
	{
		followCamera = GameObject.Find("PlayerCamera").camera;
		followCamera.transform.rotation = Quaternion.Euler(30, 0, 0);
	}
	public void Update() {
    	followCamera.transform.position = transform.position+cameraFollowOffset;
	}
}

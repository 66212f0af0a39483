using UnityEngine;

public class CameraController : MonoBehaviour {

	public Camera mainCamera;
	public Camera shootCamera;

	private bool change=true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each right-click swaps which camera is enabled. The flag records which camera the next
		// press will enable.
		if (Input.GetButtonDown("Fire2")) {

			if(change){
				mainCamera.enabled = true;
				shootCamera.enabled = false;
				change = false;
			}else{
				mainCamera.enabled = false;
				shootCamera.enabled = true;
				change = true;
			}
		}
	}
}

using UnityEngine;

public class MouseLook : MonoBehaviour {

	/// <summary>
	/// Each component handles one axis. Yaw and pitch usually sit on separate objects, each with
	/// its own MouseLook.
	/// </summary>
	public enum RotationAxes  {
		MouseX = 1,
		MouseY = 2
	};

	public RotationAxes axes = RotationAxes.MouseX;

    public float sensitivityX = 15.0f;
    public float sensitivityY = 15.0f;
	
    public float minimumX = -360.0f;
    public float maximumX =  360.0f;
	
    public float minimumY =  -60.0f;
    public float maximumY =   60.0f;

	float rotationX = 0.0f;
	float rotationY = 0.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (axes == RotationAxes.MouseX) {
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			// With the default limits of ±360, yaw is allowed a full turn each way.
			rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
			
			transform.localEulerAngles = new Vector3(0, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseY) {
			// The value is negated when applied, so pushing the mouse up tilts the view up.
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			// The current yaw is kept so that pitch does not overwrite the other axis.
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
}

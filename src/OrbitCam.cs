/*
 * Orbits the camera around a target with the mouse. Start takes yaw and pitch from the current
 * angles. Each LateUpdate adds mouse movement, clamps the pitch and places the camera distance
 * units behind the target.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class OrbitCam : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public int yMinLimit = -20;
	public int yMaxLimit = 80;
	
	private float x = 0.0f;
	private float y = 0.0f;

	  /// <summary>
	  /// Brings the angle back by one full turn, then clamps it. For example, -370 becomes -10,
	  /// which stays within -20 to 80.
	  /// </summary>
	  public static float ClampAngle (float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }

	
	void LateUpdate () {
		if (target) {
			x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;

            y = ClampAngle (y, yMinLimit, yMaxLimit);

			Quaternion rotation = Quaternion.Euler (y, x, 0);

			// Rotating (0, 0, -distance) puts the camera behind the target, facing along the
			// rotation.
			Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
		
	}
	
	void Start () 
	{
			Vector3 angles = transform.eulerAngles;
        	x = angles.y;
        	y = angles.x;
 
        	// Make the rigid body not change rotation
        	if (rigidbody)
            rigidbody.freezeRotation = true;
	}
}

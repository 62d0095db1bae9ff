/*
 * Swings the object about the world up axis by the sine of time, within plus or minus rightAngle,
 * or within plus or minus leftAngle around 180 degrees; right wins if both are set.
 */
using UnityEngine;

public class RotatePivot : MonoBehaviour {
	bool rotate;
	public bool right;
	public bool left;
	public int leftAngle = 40;
	public int rightAngle = 60;

	void Update () {
		
		if (right == true) {
			float currentAngle =  Mathf.Sin(Time.time) * rightAngle;
			transform.rotation = Quaternion.AngleAxis(currentAngle,Vector3.up);
		} else if(left == true)
		{
			float currentAngle =  Mathf.Sin(Time.time) * leftAngle;
			currentAngle += 180;
			transform.rotation = Quaternion.AngleAxis(currentAngle,Vector3.up);
		}
	}	
}

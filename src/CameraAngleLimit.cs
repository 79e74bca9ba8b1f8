/*
 * Each frame, reads eyeCenter's Euler angles, clamps pitch and yaw into the configured ranges and
 * writes them back, leaving roll unchanged.
 */
using UnityEngine;

namespace spacebattle
{
	public class CameraAngleLimit : MonoBehaviour 
	{
		public GameObject eyeCenter;
		public Vector2 limitX_1;
		public Vector2 limitX_2;
		public Vector2 limitY;
		
		private void Start()
		{
		}
	
	
	void Update()
	{	
		Vector3 angle = eyeCenter.transform.rotation.eulerAngles;
		
		// Pitch uses limitX_1 by default. If the raw angle is above limitX_2.x minus 30 degrees,
		// limitX_2 is used instead, because Unity reports angles in 0 to 360.
		float controlX = Mathf.Clamp( angle.x , limitX_1.x, limitX_1.y);
		if(angle.x > limitX_2.x-30f){
		controlX = Mathf.Clamp(angle.x, limitX_2.x ,limitX_2.y);
		}
		float controlY = Mathf.Clamp( angle.y , limitY.x, limitY.y);			
		eyeCenter.transform.eulerAngles = new Vector3(controlX, controlY ,angle.z);	
		
		Debug.Log("########AngleBefore : "+ angle.x +" , "+ angle.y +" , "+ angle.z);
		Debug.Log("########AngleAfter : "+ controlX +" , "+ controlY +" , "+ angle.z);
		}
	}
}

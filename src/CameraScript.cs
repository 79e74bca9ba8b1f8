/*
 * Applies each orientation passed to OnSensor directly as this object's rotation.
 */
using UnityEngine;

public class CameraScript : FusionSensorListener
{

	void Start()
	{
		
	}
	
	void Update () 
	{
			
	}
	
	public override void OnSensor(Quaternion quaternion)
	{
	    transform.rotation = quaternion;
	}	
}

using UnityEngine;

namespace sniper
{		
	public class SensorReader : MonoBehaviour 
	{

		public FusionSensorListener listener;
		/// <summary>
		/// Static, so the static helpers share one Java class handle; it is set in Start, and no
		/// sensor call can work before that.
		/// </summary>
		private static AndroidJavaClass jc;

		void Start () 
		{
			jc = new AndroidJavaClass("net.unity.vr.fxvrsdk.sensor.SensorTracker");
		}

		void Update () 
		{
			// tap sensitivity
			setTapSensitivity (0);
				
			// pressing escape will shutdown app (keyboard input)
			if (Application.platform == RuntimePlatform.WindowsPlayer && Input.GetKey(KeyCode.Escape))
			{    
				Application.Quit();
			}
			
			UpdateSensorData();
			        
			// The refresh call must come first so all four components are read from the same
			// update.
			Quaternion v = new Quaternion(getQuaternionX(),getQuaternionY(),getQuaternionZ(),getQuaternionW()); 		
			// Only x and y change sign; z and w pass through unchanged.
			v.x *= -1f; 
			v.y *= -1f;
		    
			// listener must be assigned in the inspector; it receives the orientation every frame.
			listener.OnSensor(v);
				    
			bool reset = IsSingleTapped();
			// Read first, then clear, so each tap resets yaw once instead of on every frame.
			resetTap();	// stop tap notification
		    
			// when tapped, reset yaw only
			if(reset){
				resetYaw();
			}
			
		}
	    
		/**
		 * Update the sensor data before reading it
		 */
		private static void UpdateSensorData()
		{
			jc.CallStatic("FXSensorUpdate");
		}
	
		/**
		 * return quaternion x value 
		 */    
		private static float getQuaternionX()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionX");
		}
	
		/**
		 * return quaternion y value 
		 */    
		private static float getQuaternionY()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionY");
		}
	
		/**
		 *return quaternion z value  
		 */    
		private static float getQuaternionZ()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionZ");
		}
	
		/**
		 * return quaternion w value 
		 */    
		private static float getQuaternionW()
		{
			return jc.CallStatic<float>("FXSensorGetQuaternionW");
		}

		/**
		 * Reset the tap state
		 */
		private static void resetTap()
		{
			jc.CallStatic("FXSensorResetTap");
		}
		
		/*
		 * return single tap
		 */
		private static bool IsSingleTapped(){
			return jc.CallStatic<bool>("FXSensorIsSingleTapped");
		}

		/**
		 * Reset yaw axis
		 */
	    
		private static void resetYaw()
		{
			jc.CallStatic("FXSensorResetYaw");
		}
	   	    
		/**
		 * Reset yaw and pitch axis
		 */
	    
		private static void resetYawPitch()
		{
			jc.CallStatic("FXSensorResetYawPitch");
		}
	   

		/**
		 * Set Tap sensitivity
		 */
		private static void setTapSensitivity(int level){
			jc.CallStatic("FXSensorSetTapSensitivity",level);
		}
	   	
	}
}

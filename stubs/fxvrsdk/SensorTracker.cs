// Stand-in for the FX VR SDK's Android class net.unity.vr.fxvrsdk.sensor.SensorTracker (the headset's
// head tracker). The host gives it the head's orientation with Hold and a tap with Tap.
using UnityEngine;

namespace net.unity.vr.fxvrsdk.sensor
{
	public static class SensorTracker
	{
		static Quaternion device = Quaternion.identity, zero = Quaternion.identity, latest = Quaternion.identity;
		static bool tapped;
		public static int tapSensitivity;

		public static void Hold(float x, float y, float z, float w) { device = new Quaternion(x, y, z, w); }
		public static void Tap() { tapped = true; }

		// The orientation read since the last zeroing.
		public static void FXSensorUpdate() { latest = Quaternion.Inverse(zero) * device; }
		public static float FXSensorGetQuaternionX() { return latest.x; }
		public static float FXSensorGetQuaternionY() { return latest.y; }
		public static float FXSensorGetQuaternionZ() { return latest.z; }
		public static float FXSensorGetQuaternionW() { return latest.w; }

		public static bool FXSensorIsSingleTapped() { return tapped; }
		public static void FXSensorResetTap() { tapped = false; }
		public static void FXSensorSetTapSensitivity(int level) { tapSensitivity = level; }

		// The current heading (about y) becomes yaw 0; with the pitch, the current pitch becomes level too.
		public static void FXSensorResetYaw() { zero = Quaternion.Euler(0, device.eulerAngles.y, 0); }
		public static void FXSensorResetYawPitch() { zero = Quaternion.Euler(device.eulerAngles.x, device.eulerAngles.y, 0); }
	}
}

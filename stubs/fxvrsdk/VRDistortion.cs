// Stand-in for the FX VR SDK's Android class net.unity.vr.fxvrsdk.vrdistortion.VRDistortion: the
// lens values of a stand-in headset, a 16:9 screen 0.1106 m by 0.0622 m behind two lenses 0.0635 m
// apart, each with the barrel distortion r' = r (K0 + K1 r^2 + K2 r^4).
using System;

namespace net.unity.vr.fxvrsdk.vrdistortion
{
	public static class VRDistortion
	{
		const float ScreenWidth = 0.1106f, ScreenHeight = 0.0622f, LensSeparation = 0.0635f;

		public static float getK0() { return 1f; }
		public static float getK1() { return 0.22f; }
		public static float getK2() { return 0.24f; }

		// The left lens centre's offset from the middle of the screen's left half, in that half's 0..1 units.
		public static float getDistortionOffset() { return 0.5f - LensSeparation / ScreenWidth; }

		// The share of the warped picture that fits the eye's half: the far edge r over its warp.
		public static float getDistortionScale()
		{
			float r = 1 + 2 * Math.Abs(getDistortionOffset()), r2 = r * r;
			return 1 / (getK0() + getK1() * r2 + getK2() * r2 * r2);
		}

		// This screen's size against the one the lens values are for.
		public static float getScreenSizeScale() { return 1f; }

		// Width over height of one eye's half of the screen.
		public static float getAspect() { return ScreenWidth / 2 / ScreenHeight; }
	}
}

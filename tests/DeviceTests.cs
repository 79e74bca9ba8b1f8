/*
 * Checks the head-tracking, angle-limit and lens-warp scripts against SensorTracker and the
 * VRDistortion SDK values. The tests feed an orientation with Hold, or a tap, then step the engine
 * and compare the camera's rotation, the clamped angles or the shader inputs.
 */
using net.unity.vr.fxvrsdk.sensor;
using spacebattle;
using sniper;
using UnityEngine;
using Xunit;
using Sdk = net.unity.vr.fxvrsdk.vrdistortion.VRDistortion;

public class DeviceTests
{
	// Notes where each frame's drawing goes, after the camera's other behaviours.
	class RenderProbe : MonoBehaviour
	{
		public RenderTexture before, after;
		void OnPreRender() { before = RenderTexture.active; }
		void OnPostRender() { after = RenderTexture.active; }
	}

	/// <summary>
	/// Passes the quaternion to SensorTracker in x, y, z, w order.
	/// </summary>
	static void Hold(Quaternion head) { SensorTracker.Hold(head.x, head.y, head.z, head.w); }

	[Fact]
	public void HeadTrackingTurnsTheViewAndATapZeroesTheYawOnce()
	{
		Host.Reset();
		Camera view = Host.ViewCamera();
		SensorReader reader = view.gameObject.AddComponent<SensorReader>();
		reader.listener = view.gameObject.AddComponent<CameraScript>();
		Quaternion head = Quaternion.Euler(10, 30, 0);
		Hold(head);
		Engine.Step();
		Quaternion r = view.transform.rotation;
		// The view gets the head's quaternion with x and y negated. For Euler(10, 30, 0) that is
		// the same rotation as Euler(-10, -30, 0), so pitch and yaw are mirrored.
		Assert.Equal(new[] { -head.x, -head.y, head.z, head.w }, new[] { r.x, r.y, r.z, r.w });
		// After a tap, yaw is zeroed and the view keeps only the mirrored pitch of -10.
		SensorTracker.Tap();
		Engine.Step(2);
		Host.Near(Quaternion.Euler(-10, 0, 0) * Vector3.forward, view.transform.forward);
		// Turning the head to yaw 50 shows as -20, the 20 degrees turned since the tap, so the
		// zero stays at 30.
		Hold(Quaternion.Euler(10, 50, 0));
		Engine.Step();
		Host.Near(Quaternion.Euler(-10, -20, 0) * Vector3.forward, view.transform.forward);

		// Escape quits only once the platform is WindowsPlayer.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Assert.False(Application.quitRequested);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Engine.Step();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void AngleLimitClampsPitchInEitherRangeAndYaw()
	{
		Host.Reset();
		GameObject eye = Host.Obj("eye");
		CameraAngleLimit limit = Host.Obj("limit").AddComponent<CameraAngleLimit>();
		limit.eyeCenter = eye;
		limit.limitX_1 = new Vector2(0, 40);
		limit.limitX_2 = new Vector2(320, 360);
		limit.limitY = new Vector2(0, 90);
		// Each row pairs an input with its clamped result. Pitch 60 clamps to 40, 300 clamps to
		// 320, 330 is already in the upper range, and yaw 120 clamps to 90.
		Vector3[,] cases = { { new Vector3(60, 120, 0), new Vector3(40, 90, 0) }, { new Vector3(300, 45, 0), new Vector3(320, 45, 0) }, { new Vector3(330, 45, 0), new Vector3(330, 45, 0) } };
		for (int i = 0; i < 3; i++)
		{
			eye.transform.eulerAngles = cases[i, 0];
			Engine.Step();
			Host.Near(cases[i, 1], eye.transform.eulerAngles, 1e-2f);
		}
	}

	[Fact]
	public void LensDistortionWarpsEachEyeThroughTheVrShader()
	{
		Host.Reset();
		foreach (bool left in new[] { true, false })
		{
			Camera eye = Host.ViewCamera();
			Matrix4x4 projection = eye.projectionMatrix;
			VRDistortion lens = eye.gameObject.AddComponent<VRDistortion>();
			lens.left = left;
			RenderProbe probe = eye.gameObject.AddComponent<RenderProbe>();
			Engine.Step();
			// The right eye uses the mirrored lens offset.
			float offset = (left ? 1 : -1) * Sdk.getDistortionOffset(), scale = Sdk.getDistortionScale(), aspect = Sdk.getAspect();
			Material m = lens.material;
			Assert.Equal("Custom/VRShader", m.shader.name);
			Assert.Equal(new[] { Sdk.getK0(), Sdk.getK1(), Sdk.getK2(), left ? 1 : 0, Sdk.getScreenSizeScale() },
				new[] { m.GetFloat("K0"), m.GetFloat("K1"), m.GetFloat("K2"), m.GetFloat("BaseLine"), m.GetFloat("ScreenSizeScale") });
			Assert.Equal(new[] { 0.5f + offset, 0.5f, 0.5f * scale, 0.5f * scale * aspect, 2, 2 / aspect },
				new[] { m.GetVector("LensCenter").x, m.GetVector("LensCenter").y, m.GetVector("Scale").x, m.GetVector("Scale").y, m.GetVector("ScaleInverse").x, m.GetVector("ScaleInverse").y });
			// The projection's m02 shifts by twice the offset, in the opposite direction.
			Assert.Equal(projection.m02 - 2 * offset, eye.projectionMatrix.m02, 5);
			// Drawing goes to a 1024-wide texture that is active when the camera starts and is
			// released by the time it finishes.
			Assert.Equal(1024, lens.cameraTexture.width);
			Assert.Same(lens.cameraTexture, probe.before);
			Assert.Null(probe.after);
		}
	}
}

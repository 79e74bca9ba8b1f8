using UnityEngine;

/// <summary>
/// Renders one eye into a texture, then warps it to the screen through a lens-distortion shader
/// using values read from the Android plugin.
/// </summary>
public class VRDistortion : MonoBehaviour {

	public Material material;
	public RenderTexture cameraTexture;
	public bool left;
	private static AndroidJavaClass jc;
	
	void Start () {
		
		// Every lens parameter below comes from this class, so it must exist before any getter
		// runs.
		jc = new AndroidJavaClass("net.unity.vr.fxvrsdk.vrdistortion.VRDistortion");

		material = new Material(Shader.Find("Custom/VRShader"));
		
		float distortionOffsetXDelta = DistortionOffset();
		float baseline = 1;

		// The right eye mirrors the lens offset and uses baseline 0.
		if( !left ) {
			baseline = 0;
			distortionOffsetXDelta *= -1;
		}
		Vector2 lensCenter = new Vector2(0.5f + distortionOffsetXDelta, 0.5f);	// 렌즈 중심 Offset
		Vector2 scale = new Vector2(0.5f * DistortionScale(), 0.5f * DistortionScale() * Aspect());
		// Inverse of scale before the distortion-scale factor: 2 by 2 over the aspect.
		Vector2 scaleInv = new Vector2(2f, 2f / Aspect());
		
		// Projection in the camera is ignored, setting the screen offset on the distortion
		Matrix4x4 projectionAdjust;
		
		projectionAdjust = Matrix4x4.identity;
		// Moves the projection sideways to match the lens centre; for clip space the offset is
		// doubled.
		projectionAdjust.m03 = distortionOffsetXDelta * 2f;
		camera.projectionMatrix = projectionAdjust * camera.projectionMatrix;
		
		material.SetFloat("K0", K0());
		material.SetFloat("K1", K1());
		material.SetFloat("K2", K2());
		material.SetVector("LensCenter", lensCenter);
		material.SetVector("Scale", scale);
		material.SetVector("ScaleInverse", scaleInv);
		material.SetFloat("BaseLine", baseline);
		material.SetFloat("ScreenSizeScale", ScreenSizeScale());

		// The camera draws into this texture, which OnPostRender then warps.
		cameraTexture = new RenderTexture(1024, 1024, 16, RenderTextureFormat.RGB565); // 카메라 텍스쳐
	}

	// -------------------------------------------------------------------

	// 전방 화면의 곡률을 조절한다 ----------------- K0
	private static float K0() 
	{
		return jc.CallStatic<float>("getK0");
	}

	// 전방 화면의 곡률을 조절한다 ----------------- K1
	private static float K1()
	{
		return jc.CallStatic<float>("getK1");
	}

	// 전방 화면의 곡률을 조절한다 ----------------- K2
	private static float K2()
	{
		return jc.CallStatic<float>("getK2");
	}

	// 렌즈 중심 - 오프셋
	private static float DistortionOffset()
	{
		return jc.CallStatic<float>("getDistortionOffset");
	}

	// 렌즈 중심 - 스케일
	private static float DistortionScale()
	{
		return jc.CallStatic<float>("getDistortionScale");
	}

	// 기기 화면의 스케일로 나눈 값
	private static float ScreenSizeScale()
	{
		return jc.CallStatic<float>("getScreenSizeScale");
	}

	// 전체 비율 - 화면 넓이 / 높이
	private static float Aspect()
	{
		return jc.CallStatic<float>("getAspect");
	}

	void OnPreRender () {

		// render into our cameraTexture
		Graphics.SetRenderTarget(cameraTexture);
		
		// Clears colour and depth before the camera draws into the redirected target.
		GL.Clear(true, true, gameObject.camera.backgroundColor );
		
	}

	void OnPostRender () {
		
		// combine
		// ------ 왜곡 처리 ------
		Graphics.Blit(cameraTexture, null as RenderTexture, material);
		
	}
}

/*
 * Counts frames per second and holds static load-time values that other code sets through the
 * three setters.
 */
using UnityEngine;

namespace spacebattle{
public class MyProfiler : MonoBehaviour {
	public static float _meshLoadingTime =0;
	public static float _materialLoadingTime = 0;
	public static float _alphaTextureLoadingTime = 0;
	
	public GUISkin newSkin;
	
	private float timeA;
	private int fps;
	private int lastFps;
	
	// Use this for initialization
	void Start () {
		timeA = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update () {
		// Frames are counted while at most one second has passed since timeA. The first frame past
		// that point is added through fps + 1, stored in lastFps, and starts a new window.
		if(Time.timeSinceLevelLoad - timeA <= 1)
		{
			fps ++;
		}
		else
		{
			lastFps = fps + 1;
			timeA = Time.timeSinceLevelLoad;
			fps = 0;
		}
	}
	
	public static void SetMeshLoadingTime(float time)
	{
		_meshLoadingTime = time;
	}
	
	public static void SetMaterialLoadingTime(float time)
	{
		_materialLoadingTime = time;
	}
	
	public static void SetAlphaTextureLoadingTime(float time)
	{
		_alphaTextureLoadingTime = time;
	}
}
}

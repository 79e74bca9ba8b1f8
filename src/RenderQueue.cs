/*
 * At Start, sets every material on this renderer to the render queue chosen by ObejctRQ; higher
 * values draw later.
 */
using UnityEngine;

namespace spacebattle{
public class RenderQueue : MonoBehaviour {
	
	public enum RenderQueueLayer
	{
		Layer0 = 2000,
		Layer1 = 2001,
		Layer2 = 3000,
		Layer3 = 3001,
		Layer4 = 3002,
		Layer5 = 3003,
		Layer6 = 3004
	}
	
	
	public RenderQueueLayer ObejctRQ;
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < renderer.materials.Length; i++)
			renderer.materials[i].renderQueue = (int)ObejctRQ;
	}
}
}

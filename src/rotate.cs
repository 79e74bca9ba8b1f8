using UnityEngine;

namespace spacebattle
{
public class rotate : MonoBehaviour {
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
			// Turns 1 degree per frame, so the speed depends on frame rate.
			transform.Rotate (0,1,0);
		}
	}
}

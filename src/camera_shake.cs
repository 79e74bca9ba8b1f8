/*
 * Shakes the left and right camera anchors while the static bShake flag is set, plays the attached
 * audio, and restores the anchors once the static ShakePower decays to zero.
 */
using UnityEngine;

namespace spacebattle
{
	public class camera_shake : MonoBehaviour {
		public static float ShakePower;
	    public static bool bShake = false;
		private Vector2 shakeCameraPos;
	    public GameObject leftcamerapos;
	    public GameObject rightcamerapos;

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
	        if(bShake)
	        {
		        if (!audio.isPlaying)
		        {
			        audio.Play();
		        }

		shakeCameraPos = Random.insideUnitCircle * ShakePower;
	                // Each frame both anchors get the same random offset within a circle of radius
	                // ShakePower, kept 0.032 to either side of centre in x.
	                leftcamerapos.transform.localPosition = new Vector3(shakeCameraPos.x-0.032f, shakeCameraPos.y, 0);
	                rightcamerapos.transform.localPosition = new Vector3(shakeCameraPos.x+0.032f, shakeCameraPos.y, 0);
	            // Power falls by 0.1 per second, so the reset value of 0.05 lasts about half a
	            // second; the reset also clears bShake.
	            if (ShakePower > 0)
	                       ShakePower -= 0.1f * Time.deltaTime;
	            else
	            {
	                       leftcamerapos.transform.localPosition = new Vector3(-0.032f, 0, 0);
	                       rightcamerapos.transform.localPosition = new Vector3(0.032f, 0, 0);
	                bShake = false;
	                ShakePower = 0.05f;
	            }
	        }
	    }
}
}

using UnityEngine;
using sniper;

namespace spacebattle{
	public class Hpcontroller : MonoBehaviour {

		public GameObject HPBack;
		public GameObject HPGauge;

		/// <summary>
		/// Starts at 100, the same value Done_PlayerController.Start gives PlayerHP.
		/// </summary>
		float CurrentHp = 100.0f;

		// Use this for initialization
		void Start () 
		{
		
		}
	
		// Update is called once per frame
		void Update () {
			if(CurrentHp !=Done_PlayerController.PlayerHP)
			{
			}
			
		}

	}
}

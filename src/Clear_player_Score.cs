/*
 * Each frame, copies the shared static score into the text mesh with thousands separators.
 */
using UnityEngine;
using sniper;

namespace spacebattle
{
	public class Clear_player_Score : MonoBehaviour 
	{
		public TextMesh PlayerScore;	
		
		private void Start()
		{
		}
		
		private void Update()
		{
			PlayerScore.text = Done_PlayerController.Score.ToString("N0");

		}
			
	}


}

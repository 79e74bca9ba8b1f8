/*
 * Each frame, copies the shared static score into the text mesh with thousands separators.
 */
using UnityEngine;
using sniper;

namespace spacebattle
{
	public class Congratulation_score : MonoBehaviour 
	{
		public TextMesh BestScore;	
		
		private void Start()
		{
		}
		
		private void Update()
		{
			BestScore.text = Done_PlayerController.Score.ToString("N0");

		}
			
	}


}

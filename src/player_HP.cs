using UnityEngine;

namespace spacebattle
{
	public class player_HP : MonoBehaviour {

		public TextMesh PlayerHp;		// 제일 왼쪽 위에 뜨는 Hp

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {

			// Keeps health from going below zero so the display never shows a negative number.
			if(Done_PlayerController.PlayerHP < 0)
			{
				Done_PlayerController.PlayerHP = 0;
			}

			PlayerHp.text = Done_PlayerController.PlayerHP.ToString("N0");
		}
	}
}

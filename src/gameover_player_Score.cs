using UnityEngine;

namespace spacebattle
{
public class gameover_player_Score : MonoBehaviour {
	public TextMesh PlayerScore;
	
	// Use this for initialization
	void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {

		// Displays the final score with thousands separators.
		PlayerScore.text = Done_PlayerController.Score.ToString("N0");
		}
	}
}

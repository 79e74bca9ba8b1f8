/*
 * Watches the static player state each frame. Zero HP loads the game-over scene at once. Reaching
 * the score threshold for the current stage saves the score in temp_Score, advances stage and
 * loads the next scene asynchronously behind loadView.
 */
using UnityEngine;
using System.Collections;

namespace spacebattle
{
	public class loadlevel : MonoBehaviour 
	{
		public GameObject loadView;    // 로딩뷰 
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Done_PlayerController.PlayerHP <= 0)
		{
			Application.LoadLevel("SpaceBattle_GAMEOVER");
		}
		// Thresholds are 1000, 3000, 6000, 10000 and 15000 for stages 1 to 5, and stage 5 leads to
		// the boss scene as stage 6. The else-if chain advances at most one stage per frame.
		// Setting stage before starting the load keeps the same branch from starting another load
		// on later frames.
		if(Done_PlayerController.Score >= 1000 && Done_PlayerController.stage == 1)
		{
				Done_PlayerController.temp_Score =Done_PlayerController.Score;
				Done_PlayerController.stage = 2;
				StartCoroutine(NewScene("SpaceBattle_GAME2"));
		}
		else if(Done_PlayerController.Score >= 3000 && Done_PlayerController.stage == 2 )
		{
		Done_PlayerController.temp_Score =Done_PlayerController.Score;
				Done_PlayerController.stage = 3;
				StartCoroutine(NewScene("SpaceBattle_GAME3"));
		}
			else if(Done_PlayerController.Score >= 6000 && Done_PlayerController.stage == 3 )
		{

	Done_PlayerController.temp_Score =Done_PlayerController.Score;
	Done_PlayerController.stage = 4;
				StartCoroutine(NewScene("SpaceBattle_GAME4"));
		
			
		}	
		else if(Done_PlayerController.Score >= 10000 && Done_PlayerController.stage == 4 )
		{

	Done_PlayerController.temp_Score =Done_PlayerController.Score;
	Done_PlayerController.stage = 5;
				StartCoroutine(NewScene("SpaceBattle_GAME5"));
		
			
		}
		else if(Done_PlayerController.Score >= 15000 && Done_PlayerController.stage == 5 )
		{
	Done_PlayerController.temp_Score =Done_PlayerController.Score;
	Done_PlayerController.stage = 6;
				StartCoroutine(NewScene("SpaceBattle_GAME_BOSS"));
		}
		}
		
		//================================ loading scene============================= >
		IEnumerator  NewScene(string levelname){
			Debug.Log ("Loading View");
		// Here the loading view is shown before the load begins.
		loadView.SetActive (true);
		AsyncOperation async = Application.LoadLevelAsync(levelname);
		yield return async;
		}
		// <================================ loading scene=============================
	}
}

/*
 * Runs a game-over menu that is steered by where the camera looks. Each frame a ray from the
 * viewport centre picks MAIN, RETRY or EXIT by collider name, tints that item red and times how
 * long it stays picked. A Fire1 release, or 1.1 seconds of steady aim, acts on the pick. It
 * updates the static stage and score fields on Done_PlayerController, then a coroutine shows
 * loadView and loads a scene asynchronously.
 */
using UnityEngine;
using System.Collections;

namespace spacebattle{
public class GameOverMenu : MonoBehaviour {
	
	public Camera ViewCamra;
	public GameObject Main;
	public GameObject Retry;
	public GameObject Exit;
	
	enum MENUSEL {NONE, MAIN,NEXT,EXIT,RETRY};
	/// <summary>
	/// Holds the last pick between frames; only NONE, MAIN, RETRY and EXIT are ever set here.
	/// </summary>
	MENUSEL selectMenu;
	public GameObject loadView;
	float aimTime;
	
	// Use this for initialization
	void Start () {	
		
		selectMenu = MENUSEL.NONE;
		aimTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Ray ray = ViewCamra.ViewportPointToRay(new Vector3(.5f, .5f, 0));
		RaycastHit hit = new RaycastHit();
		
		
		// When the ray hits nothing within 100 units, no branch runs, so the pick and aimTime keep
		// their values and the dwell timer pauses rather than resets.
		if(Physics.Raycast(ray, out hit, 100))
		{
		
			if(hit.collider.name == "MAIN")
			{
				Main.renderer.material.color = Color.red;
				Retry.renderer.material.color = Color.white;
				Exit.renderer.material.color = Color.white;
				
				// Moving to a different item restarts the dwell count, so time spent on one item
				// never carries over to another.
				if(selectMenu != MENUSEL.MAIN) aimTime = 0;
				selectMenu = MENUSEL.MAIN;
				aimTime += Time.deltaTime;
			}
			else if(hit.collider.name == "RETRY")
			{
				Main.renderer.material.color = Color.white;
				Retry.renderer.material.color = Color.red;
				Exit.renderer.material.color = Color.white;
				
				if(selectMenu != MENUSEL.RETRY) aimTime = 0;
				selectMenu = MENUSEL.RETRY;
				aimTime += Time.deltaTime;
			}
			else if(hit.collider.name == "EXIT")
			{
				Main.renderer.material.color = Color.white;
				Retry.renderer.material.color = Color.white;
				Exit.renderer.material.color = Color.red;
				
				if(selectMenu != MENUSEL.EXIT) aimTime = 0;
				selectMenu = MENUSEL.EXIT;
				aimTime += Time.deltaTime;
			}
			else
			{
				Main.renderer.material.color = Color.white;
				Retry.renderer.material.color = Color.white;
				Exit.renderer.material.color = Color.white;
				
				selectMenu = MENUSEL.NONE;
				aimTime = 0;	
			}
		}
		
		if(Input.GetButtonUp("Fire1"))
		{
			switch(selectMenu)
			{
			case MENUSEL.MAIN:
				Done_PlayerController.stage = 1;
				Done_PlayerController.Score=Done_PlayerController.temp_Score = 0;
				StartCoroutine(NewScene("SpaceBattle_OPENING"));
				break;
			case MENUSEL.RETRY:
				Done_PlayerController.Score = Done_PlayerController.temp_Score;

				StartCoroutine(NewScene(Done_PlayerController.stage));
				break;
			case MENUSEL.EXIT:
				Application.Quit();
				break;
			}
		}
		// At 60 frames per second deltaTime is about 0.0167, so roughly 66 frames of steady aim
		// reach 1.1. aimTime is cleared first so that one dwell fires the action once.
		if(aimTime >= 1.1f)
		{
			aimTime = 0;
			switch(selectMenu)
			{
			case MENUSEL.MAIN:
				Done_PlayerController.stage = 1;
				Done_PlayerController.Score=Done_PlayerController.temp_Score = 0;
				StartCoroutine(NewScene("SpaceBattle_OPENING"));
				break;
			case MENUSEL.RETRY:
				// Restores the score saved in temp_Score and reloads the scene whose build index
				// equals the current stage number.
				Done_PlayerController.Score = Done_PlayerController.temp_Score;
				StartCoroutine(NewScene(Done_PlayerController.stage));
				break;
			case MENUSEL.EXIT:
				Application.Quit();
				break;
			}
		}
	}
	private IEnumerator NewScene(string levelname) 
	{  
		Debug.Log("Loading View");
    loadView.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(levelname); 
		yield return async; 
	}
	private IEnumerator NewScene(int levelnum) 
	{  
		Debug.Log("Loading View");
    loadView.SetActive(true);
    
		AsyncOperation async = Application.LoadLevelAsync(levelnum); 
		yield return async; 
	}
}
}

/*
 * Runs an opening menu chosen by gaze. A ray from the viewport centre picks GAME or MAIN by
 * collider name. After 1.1 seconds of steady aim, a coroutine shows loadView and loads the
 * matching scene asynchronously.
 */
using UnityEngine;
using System.Collections;
namespace spacebattle{
public class OpeningMenu : MonoBehaviour {
	
	public Camera ViewCamra;
	public GameObject Main;
	public GameObject Game;
	
	enum MENUSEL  {NONE, GAME, MAIN};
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
		
		
		if(Physics.Raycast(ray, out hit, 100))
		{
		Debug.Log("Hit Name : "+hit.collider.name);
			if(hit.collider.name == "GAME")
			{
				// Only the aimed item is tinted; both items go back to white only when the ray
				// hits some other collider.
				Game.renderer.material.color = Color.red;
				
				if(selectMenu != MENUSEL.GAME) aimTime = 0;
				selectMenu = MENUSEL.GAME;
				aimTime += Time.deltaTime;
			}
			else if(hit.collider.name == "MAIN")
			{
				Main.renderer.material.color = Color.red;
				
				
				if(selectMenu != MENUSEL.MAIN) aimTime = 0;
				selectMenu = MENUSEL.MAIN;
				aimTime += Time.deltaTime;
			}
			else
			{
				Main.renderer.material.color = Color.white;
				Game.renderer.material.color = Color.white;			
				
				selectMenu = MENUSEL.NONE ;
				aimTime = 0;	
			}
		}
		
		
		if(aimTime >= 1.1f)
		{
			// Clearing aimTime means one dwell starts one load, instead of a new coroutine on
			// every following frame.
			aimTime = 0;
			switch(selectMenu)
			{
			case MENUSEL.GAME:
				StartCoroutine(NewScene("SpaceBattle_GAME1"));
				break;
			case MENUSEL.MAIN:
				StartCoroutine(NewScene("MAIN"));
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
}
}

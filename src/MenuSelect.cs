/*
 * Drives a gaze menu with MAIN, NEXT and EXIT items. A ray from the viewport centre picks an item
 * by collider name, tints it red and the others white, and counts how long it stays aimed at.
 * After 1.1 seconds on one item, the scene changes synchronously or the application quits; no
 * button press is read here.
 */
using UnityEngine;
namespace spacebattle{
public class MenuSelect : MonoBehaviour {

	public Camera ViewCamra;
	public GameObject Main;
	public GameObject Next;
	public GameObject Exit;
	
	enum MENUSEL {NONE, MAIN,NEXT,EXIT,RETRY};
	MENUSEL selectMenu;
	float aimTime;
	
	void Start () {	
		
		selectMenu = MENUSEL.NONE;
		aimTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Ray ray = ViewCamra.ViewportPointToRay(new Vector3(.5f, .5f, 0));
		RaycastHit hit = new RaycastHit();
		
		
		// A ray that hits nothing within 100 units leaves the pick and aimTime unchanged, so the
		// dwell count pauses instead of resetting.
		if(Physics.Raycast(ray, out hit, 100))
		{
		Debug.Log("Hit Name : "+hit.collider.name);
			if(hit.collider.name == "MAIN")
			{
				Main.renderer.material.color = Color.red;
				Next.renderer.material.color = Color.white;
				Exit.renderer.material.color = Color.white;
				
				if(selectMenu != MENUSEL.MAIN) aimTime = 0;
				selectMenu = MENUSEL.MAIN;
				aimTime += Time.deltaTime;
			}
			else if(hit.collider.name == "NEXT")
			{
				Main.renderer.material.color = Color.white;
				Next.renderer.material.color = Color.red;
				Exit.renderer.material.color = Color.white;
				
				if(selectMenu != MENUSEL.NEXT) aimTime = 0;
				selectMenu = MENUSEL.NEXT;
				aimTime += Time.deltaTime;
			}
			else if(hit.collider.name == "EXIT")
			{
				Main.renderer.material.color = Color.white;
				Next.renderer.material.color = Color.white;
				Exit.renderer.material.color = Color.red;
				
				if(selectMenu != MENUSEL.EXIT) aimTime = 0;
				selectMenu = MENUSEL.EXIT;
				aimTime += Time.deltaTime;
			}
			else
			{
				Main.renderer.material.color = Color.white;
				Next.renderer.material.color = Color.white;
				Exit.renderer.material.color = Color.white;
				
				selectMenu = MENUSEL.NONE;
				aimTime = 0;	
			}
		}
		
		if(aimTime >= 1.1f)
		{
			switch(selectMenu)
			{
			case MENUSEL.MAIN:
				Application.LoadLevel("SpaceBattle_OPENING");
				break;
			case MENUSEL.NEXT:
				// Loads by build index, so the stage value must match a scene's position in the
				// build list.
				Application.LoadLevel(Done_PlayerController.stage);
				break;
			case MENUSEL.EXIT:
				Application.Quit();
				break;
			}
		}
		// Draws the same 100-unit ray in the scene view for debugging.
		Debug.DrawRay (ray.origin, ray.direction * 100);
	}
}
}

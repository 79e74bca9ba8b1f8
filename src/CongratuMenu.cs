/*
 * Gaze-driven menu. Each frame, a ray from the centre of the view camera picks the MAIN or EXIT
 * item and highlights it red. Looking at one item for 1.1 seconds triggers it: MAIN resets the
 * static stage and scores and loads the opening scene asynchronously, and EXIT quits.
 */
using UnityEngine;
using System.Collections;

namespace spacebattle
{
	public class CongratuMenu : MonoBehaviour {
		
		public Camera ViewCamra;
		
		public GameObject Main;
		public GameObject Exit;
		
		private enum MENUSEL { NONE, MAIN,  NEXT, EXIT , RETRY };
		
		private MENUSEL selectMenu;
		
		//Load Bar View
		public GameObject loadView;
		
		/// <summary>
		/// Seconds the gaze has stayed on the current item. It is cleared when the item changes or
		/// a non-menu collider is hit.
		/// </summary>
		private float aimTime;
		
		// Use this for initialization
		void Start () 
		{
			selectMenu = MENUSEL.NONE;
			aimTime = 0f;
		}
		
		// Update is called once per frame
		void Update () 
		{
			Ray rc = ViewCamra.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
			RaycastHit hit;
			hit = new RaycastHit();
			
			// The ray reaches 100 units. If it hits nothing, the selection and timer keep their
			// values but the timer does not advance that frame.
			if( Physics.Raycast(rc, out hit, 100) ) 
			{
				if(hit.collider.name == "MAIN")
				{
					Main.renderer.material.color = Color.red;
					Exit.renderer.material.color = Color.white;
					if(selectMenu != MENUSEL.MAIN) aimTime = 0;
					selectMenu = MENUSEL.MAIN;
					aimTime += Time.deltaTime;
				}
				else if(hit.collider.name == "EXIT")
				{
					
					Main.renderer.material.color = Color.white;
					Exit.renderer.material.color = Color.red;
					if(selectMenu != MENUSEL.EXIT) aimTime = 0;
					selectMenu = MENUSEL.EXIT;
					aimTime += Time.deltaTime;
				}
				else 
					
				{
					Main.renderer.material.color = Color.white;
					Exit.renderer.material.color = Color.white;
					selectMenu = MENUSEL.NONE;
					aimTime = 0f;
				}
				
			}
			
			// Switching from one item to the other restarts the gaze time.
			if(aimTime >= 1.1f ) 
			{
				
				switch(selectMenu)
				{
				case MENUSEL.MAIN:
					// Clearing the timer stops the action from firing again on the next frame.
					aimTime = 0f;
					Done_PlayerController.stage =1;
					Done_PlayerController.Score =0;
					Done_PlayerController.temp_Score =0;
					
					StartCoroutine(NewScene("SpaceBattle_OPENING"));
					
					break;
					
				case MENUSEL.EXIT:
					aimTime = 0f;
					Application.Quit();
					break;
					
				}
				
				
			}
			
		}
		
		IEnumerator NewScene(string levelname)
		{
			
			Debug.Log("Loading View");
			// The loading view is shown before the load starts, and the coroutine ends once the
			// scene has finished loading.
			loadView.SetActive(true);
			AsyncOperation async = Application.LoadLevelAsync(levelname);
			
			yield return async;
			
		}
		
	}
}

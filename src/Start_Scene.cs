/*
 * Title-screen component that blinks its TextMesh and, when Fire1 is released, loads the first
 * game scene asynchronously behind a loading view.
 */
using UnityEngine;
using System.Collections;

namespace spacebattle
{

public class Start_Scene : MonoBehaviour {
	
    int counter_;
	int counter_num_;

    public GameObject loadView;    // 로딩뷰 

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		counter_++;
		
		// The same two checks run 21 times per frame, but counter_ rises only once per frame. The
		// text turns white after 100 frames and clear at 200, and the count then restarts.
		counter_num_ = 0;
		while(counter_num_ <= 20)
		{
        if ( counter_> 100 )
        {
            GetComponent<TextMesh>().renderer.material.color = Color.white;
        }
        if ( counter_> 200 )
        {
            GetComponent<TextMesh>().renderer.material.color = Color.clear;
            counter_ = 0;
		}
			counter_num_++;
		}

        if(Input.GetButtonUp("Fire1"))
        {
			
			StartCoroutine(NewScene("SpaceBattle_GAME1"));
        }
	
	}
	//================================ loading scene============================= >
	IEnumerator  NewScene(string levelname){
		Debug.Log ("Loading View");
		// The loading view is shown after the load starts; yielding the operation resumes the
		// coroutine once loading finishes.
		AsyncOperation async = Application.LoadLevelAsync(levelname);
		loadView.SetActive (true);
		yield return async;
	}
   // <================================ loading scene=============================
}
}

/*
 * Flies this object toward the world origin and removes it once its Z drops below zero. A collider
 * tagged beam adds 200 score and 10 HP, with HP capped at 100. A collider tagged Player takes 15
 * HP and starts a camera shake of 0.05. Both hits then destroy the object and spawn explosion.
 */
using UnityEngine;
namespace spacebattle{
public class Power_Enemy : MonoBehaviour {
	
	float speed;
	public GameObject explosion;
	Vector3 target;
	int enemy_demege;
	
	// Use this for initialization
	void Start () {
		target = new Vector3(0,0,0);
		transform.LookAt(target);
		speed = UnityEngine.Random.Range(0.1f,0.3f);
		enemy_demege = 20;
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is measured in units per frame, not per second: it starts between 0.1 and 0.3 and
		// grows by 0.005 each frame.
		transform.Translate(Vector3.forward*speed);
		speed = speed + 0.005f;
		
		if(gameObject.transform.position.z < 0)
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter (Collider coll) {
        if(coll.gameObject.tag == "beam")
        {
        	Done_PlayerController.Score = Done_PlayerController.Score + 200;
        	Done_PlayerController.PlayerHP += 10;
        	if(Done_PlayerController.PlayerHP > 100)
				{
					Done_PlayerController.PlayerHP = 100;
				}	
			
        	Destroy(gameObject);
	        // Destroy takes effect at the end of the frame, so transform.position is still valid
	        // for placing the explosion.
	        Instantiate (explosion, transform.position, Quaternion.identity);
        }
        else if(coll.gameObject.tag == "Player")
        {	
        	

        	Done_PlayerController.PlayerHP -= 15;
        	camera_shake.ShakePower = 0.05f;
  			camera_shake.bShake = true;
        	
        	Destroy(gameObject);
	        Instantiate (explosion, transform.position, Quaternion.identity);
        }
    }	
}
}

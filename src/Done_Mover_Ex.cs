/*
 * Faces the world origin, moves forward by speed each frame and is destroyed after eight seconds.
 * Touching the player costs 10 HP and shakes the camera.
 */
using UnityEngine;

namespace spacebattle{	
public class Done_Mover_Ex : MonoBehaviour 
{
public float speed;
		public GameObject explosion;		
void Start()
{
			transform.LookAt(new Vector3(0, 0, 0));
	Destroy(gameObject, 8);
}


//ball
void OnTriggerEnter(Collider coll)
{
    if (coll.transform.tag == "bullet" || coll.transform.tag == "beam" )
    {
        Destroy(gameObject);
        Done_PlayerController.Score += 10;
				// Here a bullet or beam hit also leaves an explosion, along with the 10 points.
				Instantiate(explosion, transform.position, Quaternion.identity);
        
        	
    }
    else if (coll.transform.tag == "Player")
    {
        Destroy(gameObject);
        Done_PlayerController.PlayerHP -= 10;
				Instantiate(explosion, transform.position, Quaternion.identity);
				
				camera_shake.ShakePower = 0.03f;
				camera_shake.bShake = true;
    }
    
}

	void Update()
	{
		transform.Translate(Vector3.forward *speed);
	
	}

}
}

/*
 * Player shot. It turns 90 degrees about Y, so its negative right axis points along its original
 * forward, and flies that way at speed. It is removed after two seconds or on touching an enemy,
 * meteo, boss or enemy_ene.
 */
using UnityEngine;

namespace spacebattle
{	
public class Done_Mover_Player : MonoBehaviour 
{
public float speed;
	void Start()
	{
		transform.Rotate(0, 90f, 0);
		GetComponent<Rigidbody>().velocity = transform.right * -speed;
		Destroy(this.gameObject, 2);
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.transform.tag == "enemy")
		{
			Destroy (gameObject);		
		}
		
		//Collision  Asteroids
		if(coll.transform.tag == "meteo")
		{
			Destroy (gameObject);
			
		}
	
		if(coll.transform.tag == "boss")
		{
			Destroy (gameObject);
			
		}
		

		
		//enemy_ene missile bullet
		
		if(coll.transform.tag == "enemy_ene")
		{
			Destroy (gameObject);
		}
		
	}
	
	
}

}

/*
 * Enemy ship aimed at the world origin. It starts at a random 0.1 to 0.3 units per frame, speeds
 * up by 0.005 each frame, and is removed once z drops below zero. Six bullet hits destroy it for
 * 80 points, a beam destroys it at once for 120, and ramming the player costs 15 HP and shakes the
 * camera.
 */
using UnityEngine;

namespace spacebattle{	
public class Enemy : MonoBehaviour {
	
	private float speed;
	
	public GameObject explosion;
	private Vector3 target;
	
	/// <summary>
	/// Bullet hits left before destruction. Starting at 6, the sixth hit brings it to 0.
	/// </summary>
	private int enemy_demege;
	
	//hit
	private int hitCount;
	private bool hitCheck;
	private Material oriMaterial;
	private Material hitMaterial;
	

	// Use this for initialization
	void Start () {
	 target = new Vector3(0,0,0);
		
		transform.LookAt(target);
		
		speed = Random.Range(0.1f,0.3f);
		enemy_demege =6;
		
		hitCount =0;
		hitCheck =false;
		oriMaterial = Resources.Load("model/Materials/EnemyShip_Texture") as Material;
		hitMaterial = Resources.Load("model/Materials/EnemyShip_Texture_Hit") as Material;
	
	}
	
		// Update is called once per frame
		void Update () {
		
		transform.Translate(Vector3.forward *speed);
			
			speed +=0.005f;

			if(gameObject.transform.position.z < 0f)
			{
				Destroy (gameObject);		
				}
			
			// hit
			if(hitCheck){
				// Each bullet hit swaps in the hit material and zeroes hitCount. The original
				// material returns once hitCount exceeds 10, that is, on the eleventh frame.
				hitCount ++;
				if(hitCount > 10){
					hitCount =0;
					hitCheck =false;

					renderer.material = oriMaterial;
				}				
			}
			

	
	
}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag == "bullet")
		{
			
			enemy_demege --;
			
			hitCount =0;
			hitCheck = true;
			renderer.material = hitMaterial;
			
			if(enemy_demege <= 0) // enemy destroy
			{
				Done_PlayerController.Score += 80;
				Destroy (gameObject);		
				
				Destroy(coll.gameObject);
				
				//Instantiate explosion
				Instantiate(explosion, transform.position, Quaternion.identity);
				
			}

		}
		else if(coll.gameObject.tag == "beam")
		{
			Done_PlayerController.Score += 120;
			
			Destroy (gameObject);		
			
			Instantiate(explosion, transform.position, Quaternion.identity);
		}
		
		else if(coll.gameObject.tag == "Player")
		{
			//player demege
			Done_PlayerController.PlayerHP -= 15;
			
			camera_shake.ShakePower = 0.05f;
			camera_shake.bShake = true;
			
			Destroy (gameObject);
			
			Instantiate(explosion, transform.position, Quaternion.identity);
		}
	}
	

}
}

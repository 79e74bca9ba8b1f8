/*
 * Holds game-wide static HP, score and stage and maps Fire1 to weapons. A press fires one pair of
 * shots, holding past 1.2 seconds shows the charge bar, and releasing after that fires a beam.
 */
using UnityEngine;

namespace spacebattle
{	
[System.Serializable]
public class Done_Boundary 
{
	public float xMin, xMax, zMin, zMax;
}

public class Done_PlayerController : MonoBehaviour
{
	public float speed;
	public float tilt;
	public Done_Boundary boundary;
	
	public GameObject shot;
	public GameObject Beam;
	public Transform shotSpawn;
	public Transform shotSpawn2;
	public Transform BeamSpawn;
	public float fireRate;	
	
	public static int PlayerHP = 100;
	public static int Score;
	public static int temp_Score;
	public static int stage = 1;
	/// <summary>
	/// Seconds Fire1 has been held in the current press. It is cleared on release.
	/// </summary>
	float charge =0.0f;
	
	public GameObject beamchargebar;
	private float nextFire;
	
	//shot double
	private bool normalShot =true;
	
	void Start()
	{
		// Because HP is static, it is restored to 100 whenever a controller starts, for example on
		// scene load.
		PlayerHP =100;
			charge =0;
	}
	
	void Update ()
	{
		
		if( (Input.GetButton("Fire1")) )
		{
			charge +=Time.deltaTime;
			
			if(charge >1.2f)
			{
				
				beamchargebar.SetActive(true);
				
			}
			// Lets only one pair of shots out per press, and is re-armed on release.
			if(normalShot)
			{
				Instantiate (  shot, shotSpawn.position, shotSpawn.rotation);
				Instantiate (  shot, shotSpawn2.position, shotSpawn2.rotation);
				normalShot =false;
			}
			
			
		}
		else if(Input.GetButtonUp("Fire1"))
		{
			
			if(charge > 1.2f)
			{
				
				Instantiate (  Beam, BeamSpawn.position, BeamSpawn.rotation);
			}
			
			beamchargebar.SetActive(false);
			charge =0;
			normalShot =true;
		}
		
	}
}
}

/*
 * Spawns shot at this object's pose after delay seconds, then again every fireRate seconds.
 */
using UnityEngine;

namespace spacebattle
{	
public class Enemy_WeaponController : MonoBehaviour 
{
public GameObject shot;
public float fireRate;
public float delay;

	void Start(){
		InvokeRepeating("Fire" ,delay ,fireRate);
	}
	
	void Fire()
	{
		Instantiate (  shot , transform.position ,transform.rotation);
		
	}
}

}

/*
 * Aims from the centre of the camera view, moves a target marker onto the first recognised object
 * the ray crosses, and fires along that aim each frame. Enemy- or boss-tagged hits charge a beam
 * shown by a charge bar, while other recognised objects get paired shots on a frame-counted
 * cadence. With no hit, the marker takes the backup object's pose and both timers reset.
 */
using UnityEngine;

namespace spacebattle
{
	public class TraceTarget : MonoBehaviour {

		public Camera targetCamra;
		public GameObject target;
		public GameObject backup;
		public GameObject shot;
		public GameObject Beam;
		public Transform shotSpawn;
		public Transform shotSpawn2;
		public Transform BeamSpawn;
		public GameObject beamchargebar;
		private float shotStep;
		private float chargeStep;
		
		void Start () {
				shotStep = 0.0f;
				chargeStep = 0.0f;
		}
		void Update () {
		
				Ray ray = targetCamra.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
		
				RaycastHit[] hits;	// hits은 충돌한 오브젝트들(복C)
				hits = Physics.RaycastAll(ray, 300.0f);
		
				Debug.DrawLine(targetCamra.transform.position, ray.direction * 300.0f);
		
				for( int i = 0; i < hits.Length; i++ ) {
						Debug.Log("Left -  "+i.ToString()+" : "+hits[i].collider.name);
				}

				// 카메라로 부터 300m 떨어진 곳에 오브젝트가 없다면 타겟을 그 위치에 그리고 종료
				bool find = false;
				int idx = 0;
				// idx keeps the first array entry whose name ObjectCheck accepts; later matches
				// are ignored.
				for( int i = 0 ; i < hits.Length; i++ ) {
						if( !find && ObjectCheck(hits[i].collider.name))
						{
					find = true; //충돌 오브젝트가 있음을 확인
							idx = i; //충돌 오브젝트의 번호
						}
				}
				//target 이미지를 그리는 과정
				if( find ) {
						// Distance is measured from the world origin to the hit object, and the
						// marker is placed that far along the ray direction. Its scale is one
						// hundredth of that distance, so 250 units gives 2.5.
						float dist = Vector3.Distance(new Vector3(0.0f, 0.0f, 0.0f), hits[idx].collider.transform.position);
						target.transform.position = ray.direction * dist;
						dist *= 0.01f;
						target.transform.localScale = new Vector3(dist, dist, dist);
				//레이저를 발사하는 부분
						if(hits[idx].collider.tag == "enemy_ene"||hits[idx].collider.tag == "boss"){
								if( chargeStep == 0.0f){
										beamchargebar.SetActive (true);
								}
								chargeStep += Time.deltaTime;
								// Charge time adds up over frames while the aim stays on such a
								// target; at 0.8 s a beam spawns and charging starts over.
								if( chargeStep >= 0.8f ){
										beamchargebar.SetActive (false);
										Instantiate(Beam, BeamSpawn.position, BeamSpawn.rotation);
										chargeStep = 0.0f;
								}
								shotStep = 0.0f;
						}
						else{
								// shotStep counts frames: after a volley it is -10 and climbs by
								// one per frame, so a new pair fires every 11 frames.
								if( shotStep == 0.0f)
								{
										Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
										Instantiate(shot, shotSpawn2.position, shotSpawn2.rotation);
										shotStep = -10.0f;
								}
								else
								{
										shotStep += 1.0f; }
								beamchargebar.SetActive (false);
								chargeStep = 0.0f;
						}
				} else {
						target.transform.position = backup.transform.position;
						target.transform.localScale = backup.transform.localScale;
						shotStep = 0.0f;
						chargeStep = 0.0f;
						beamchargebar.SetActive (false);
				}
		}
		bool ObjectCheck(string name)
		{
				bool check = false;
				if(name == "Meteorites_1(Clone)")
				{check = true;}
				if(name == "Meteorites_2(Clone)")
				{check = true;}
				if(name == "Meteorites_3(Clone)")
				{check = true;}
				if(name == "Export_enemyship(Clone)")
				{check = true;}
				if(name == "Export_enemyshi_power(Clone)")
				{check = true;}
				if(name == "boss_ship")
				{check = true;}
				return check;
		}
	}
}

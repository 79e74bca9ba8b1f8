using UnityEngine;

namespace spacebattle
{
	/// <summary>
	/// Boss that spawns enemies at eight random points, adds one more enemy per wave about every 21
	/// seconds up to 9, and takes damage from bullets and beams.
	/// </summary>
	public class boss : MonoBehaviour {

		public Transform enemy_respawn_1;		// 적의 리스폰
		public Transform enemy_respawn_2;		// 적의 리스폰
		public Transform enemy_respawn_3;		// 적의 리스폰
		public Transform enemy_respawn_4;		// 적의 리스폰
		public Transform enemy_respawn_5;		// 적의 리스폰
		public Transform enemy_respawn_6;		// 적의 리스폰
		public Transform enemy_respawn_7;		// 적의 리스폰
		public Transform enemy_respawn_8;		// 적의 리스폰

		public GameObject enemy;				// 적 오브젝트

		private int random_respawn;

		public int enemy_cnt = 1;
		
		public float respawn_time = 4.0f;		// 적의 리스폰 시간
		
		/// <summary>
		/// Static, so any script can read the boss health; Start sets it to 1000 for each fight.
		/// </summary>
		public static int boss_hp = 1000;
		bool boss_alive = true;

		private float Times;
		
		public GameObject boss_explosion;
		public GameObject boss_hit;
		
		
		// Use this for initialization
		void Start () {
			boss_hp = 1000;
		}
		
		// Update is called once per frame
		void Update () {
	        
			// ----- 적 리스폰 -------------------------------------------------
			if(respawn_time <= 0)
			{	
				for(int i=0; i<enemy_cnt; i++)
				{
					// The int version of Random.Range leaves out the top value, so this gives 0 to
					// 7, one per spawn point.
					random_respawn = Random.Range(0,8);
					switch(random_respawn)
					{
					case 0:
						Instantiate(enemy,enemy_respawn_1.position,Quaternion.identity);		// 적 리스폰
						break;
					case 1:
						Instantiate(enemy,enemy_respawn_2.position,Quaternion.identity);		// 적 리스폰
						break;
					case 2:
						Instantiate(enemy,enemy_respawn_3.position,Quaternion.identity);		// 적 리스폰
						break;
					case 3:
						Instantiate(enemy,enemy_respawn_4.position,Quaternion.identity);		// 적 리스폰
						break;
					case 4:
						Instantiate(enemy,enemy_respawn_5.position,Quaternion.identity);		// 적 리스폰
						break;
					case 5:
						Instantiate(enemy,enemy_respawn_6.position,Quaternion.identity);		// 적 리스폰
						break;
					case 6:
						Instantiate(enemy,enemy_respawn_7.position,Quaternion.identity);		// 적 리스폰
						break;
					case 7:
						Instantiate(enemy,enemy_respawn_8.position,Quaternion.identity);		// 적 리스폰
						break;
					}
				}
				// The first wave comes after 4 seconds and later waves every 6.
				respawn_time = 6.0f;
			}
			else{
				respawn_time -= Time.deltaTime;
			}
			Times += Time.deltaTime;
			if(Times > 21 && enemy_cnt <9 )
			{
				Times = 0;
				enemy_cnt ++;
			}

					// Moves by a fixed step per frame, so the speed depends on frame rate.
					transform.Translate (Vector3.right * 0.05f);

		}
		
		// 충돌 처리 --------------------------------------------------------
		void OnTriggerEnter(Collider coll)
		{
			// A bullet takes 1 hp and a beam takes 50; 1000 hp means 20 beams.
			if(coll.gameObject.tag == "bullet"){
				boss_hp--;
				Destroy(coll.gameObject);

				if(boss_hp <= 0 && boss_alive)
				{
					boss_alive = false;
					audio.Play ();
					// The one-second delay lets the death sound play; boss_alive keeps later hits
					// in that second from playing it again.
					Destroy(this.gameObject,1f); // 1초 후 삭제
					Instantiate(boss_explosion, transform.position, Quaternion.identity);
				}
				
			}
			if(coll.gameObject.tag == "beam"){
				boss_hp -= 50;
				Instantiate(boss_hit, coll.gameObject.transform.position, Quaternion.identity);
				Destroy(coll.gameObject);
				if(boss_hp <= 0 && boss_alive)
				{
					boss_alive = false;
					audio.Play ();
					Destroy(this.gameObject,1f); // 1초 후 삭제
					Instantiate(boss_explosion, transform.position, Quaternion.identity);
				}
				
			}
			
		}
	}
}

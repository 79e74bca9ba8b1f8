using UnityEngine;

namespace spacebattle
{
	/// <summary>
	/// Intro background that speeds up and grows, then after 500 frames shows the ship and start
	/// prompt and removes itself.
	/// </summary>
	public class space : MonoBehaviour {
		//배경 이동
		private float space_speed;	// This variable declares the tracking speed.

						public GameObject spacebattleship;		//우주선
						public GameObject startkey;		//우주션에 관련된 어떤 효과

						private int LoopNum;
						
						// Use this for initialization
						void Start ()
						{
								// Player의 스코어를 초기화해준다.
								Done_PlayerController.Score = 0;
								// Clears the score and stage score at the start of a new game.
								Done_PlayerController.temp_Score = 0;
								LoopNum = 0;
						}
						
						// Update is called once per frame
						void Update ()
						{
								//우주선이 뒤로 가면서 점점 다가오는 환경을 만들어준다.
								space_speed += Time.deltaTime;
								// Speed rises with time, so both movement and scale keep growing
								// until this component is removed.
								transform.Translate (Vector3.forward * space_speed/10 );
								transform.localScale = new Vector3(space_speed,space_speed,space_speed);
	
								if(LoopNum > 500)
								{
										//우주선 장식을 setActive 를 이용해서 화면에 나타나도록 설정해준다.
										spacebattleship.SetActive(true);
										startkey.SetActive(true);
										// Removes only this component; the object stays where it
										// ended.
										Destroy(this);
								}
								else
								{
									LoopNum++;
								}
						}
				}
}

using UnityEngine;

namespace spacebattle
{
	/// <summary>
	/// Stretches a bar along X to fraction w of its length while keeping one end fixed.
	/// </summary>
	public class scaleTest : MonoBehaviour {
		
		//최대 수치값
		public float w = 1.0f;	//Max값을 변경하고 싶으면 수정
		
		public Vector3 oriPos;		//오브젝트의 원래 위치
		public Vector3 oriScale;		//오브젝트의 원래 스케일
		public GameObject bar;	//오브젝트의 변경할 수 있게 연결시켜준다.
		public float changeLength;	//변경된 후의 값을 받아준다
		private Vector3[] BaseMesh;	//오브젝트의 메쉬값을 구해준다.
		public Vector3 Pivot;		//바의 움직임에 중심이 되는 어떤 구심점이 되는 값들을 저장한다.
		public float meshLength;	//피벗값에 원래 스케일을 곱해준다.
		public bool MinMaxChange = true;	// bar가 늘어나는 방향에 따라  true 로 켜줌..

				// 초기 위치를 구한다.
				void Start ()
				{
						//자기 위치를 구한다.
						oriPos = bar.transform.position;
						//자기 스케일을 구한다.
						oriScale = bar.transform.localScale;

						//오브젝트의 메쉬값을 구해준다.
						BaseMesh = bar.GetComponent<MeshFilter>().mesh.vertices;

						//가장 큰 값을 구해준다.
						//X 축을 기준으로 구해준다.
						float min = 1000000.0f;
						float max = -1000000.0f;
						Vector3 p = new Vector3(0.0f,0.0f,0.0f);

						//MinMaxchange 값에 따라 진행방향이 정해진다. 
						//메쉬값을 구하는 역할을 한다..
						if(MinMaxChange)
						{
								for(int i=0;i<BaseMesh.Length;i++)
								{
										if(BaseMesh[i].x < min)
										{
												p = BaseMesh[i];
												min = BaseMesh[i].x;
										}
								}
						}
						else
						{
								for(int i=0;i<BaseMesh.Length;i++)
								{
										if(BaseMesh[i].x > max)
										{
												p = BaseMesh[i];
												max = BaseMesh[i].x;
										}
								}

						}

				Pivot = p;


				// Half-length in world units: a pivot at -0.5 with scale 2 gives 1.
				meshLength = Pivot.x * oriScale.x;

				if(meshLength<0)
				{
						meshLength*=-1.0f;
				}
		}
		void Update ()
		{
				//늘어나는 방향만큼 w값을 넣어준다 w = 0 ~ 1
				Vector3 v = new Vector3 ( w * oriScale.x, oriScale.y,oriScale.z ); //스케일 지정
				bar.transform.localScale = v;

				//계산된 길이 = 메쉬값 * (1.0f - 넣어준 값(w))
				changeLength = meshLength * ( 1.0f - w);

				//줄어든 위치로 위치값을 다시 지정해준다.
				Vector3 pos = new Vector3( oriPos.x + changeLength , oriPos.y, oriPos.z);
				bar.transform.position = pos;
		}
}
		
}

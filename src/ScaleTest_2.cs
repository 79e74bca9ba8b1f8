/*
 * Stretches a mesh along X about a pivot vertex every frame, using the inspector value w. Start
 * copies the original vertices and picks the lowest-X vertex as pivot, or the highest-X vertex
 * when MinMaxChange is false.
 */
using UnityEngine;
namespace spacebattle{
public class ScaleTest_2 : MonoBehaviour {
	public MeshFilter mesh;
	public Vector3[] BaseMesh;
	public Vector3 Pivot;
	public float w = 1;
	public bool MinMaxChange = true;
	// Use this for initialization
	void Start () {
		BaseMesh = mesh.mesh.vertices;

		float min = 1000000.0f;
		float max = -1000000.0f;
		
		Vector3 temp = new Vector3(0,0,0);
		
		if(MinMaxChange){
			for(int i = 0; i < BaseMesh.Length; i++){
				if(BaseMesh[i].x < min)
				{
					temp = BaseMesh[i];
					min = BaseMesh[i].x;
				}
			}
		}
		else
		{
			for(int i = 0; i < BaseMesh.Length; i++){
				if(BaseMesh[i].x > max)
				{
					temp = BaseMesh[i];
					max = BaseMesh[i].x;
				}
			}
		}
		
		Pivot = temp;
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilding from BaseMesh each frame stops the scaling from compounding. For example, w
		// 0.5 halves each vertex's X distance from the pivot.
		Vector3[] vertices = new Vector3[BaseMesh.Length];
		for(int i = 0;i< BaseMesh.Length;i++){
			vertices[i].x = (BaseMesh[i].x - Pivot.x)*w+Pivot.x;
			vertices[i].y = BaseMesh[i].y;
			vertices[i].z = BaseMesh[i].z;
		}
		mesh.sharedMesh.vertices = vertices;
	}
}
}

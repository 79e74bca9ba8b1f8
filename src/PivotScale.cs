/*
 * Shrinks an HP bar mesh along X in proportion to the player's or the boss's HP. Start stores the
 * original vertices and picks as pivot the vertex with the lowest X, or the highest X when
 * MinMaxChange is false. Update rescales every vertex about that pivot only on frames when the
 * watched HP differs from preHp. For the player bar it also swaps between yellow and red textures.
 */
using UnityEngine;

namespace spacebattle{
public class PivotScale : MonoBehaviour {
	public MeshFilter mesh;
	public Vector3[] BaseMesh;
	public Vector3 Pivot;
	public float w = 1;
	public bool MinMaxChange = true;
	public bool Player = true;
	
	public bool Boss = false;
	
	public int preHp = 100;
	int PlayerMaxHp = 100;
	int BossMaxHp = 1000;
	
	// Use this for initialization
	void Start () {
		// preHp starts equal to the current HP, so the bar keeps its modelled width until the
		// first HP change.
		preHp = Done_PlayerController.PlayerHP;
		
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
		
		if(Player)
		{
			preHp = Done_PlayerController.PlayerHP;
			mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/HpBar/hp_yellow");
		}
		
		if(Boss)
		{
			preHp = boss.boss_hp;
			
			mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/HpBar/hp_red");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Player && preHp != Done_PlayerController.PlayerHP)
		{
			// For example, HP 40 gives w 0.4, so a vertex 2 units right of the pivot moves to 0.8
			// units right of it. The pivot itself stays put, and Y and Z are unchanged.
			w = Done_PlayerController.PlayerHP/(float)PlayerMaxHp;
			Vector3[] vertices = new Vector3[BaseMesh.Length];
			for(int i = 0;i< BaseMesh.Length;i++)
			{
				vertices[i].x = (BaseMesh[i].x - Pivot.x)*w+Pivot.x;
				vertices[i].y = BaseMesh[i].y;
				vertices[i].z = BaseMesh[i].z;
			}
			mesh.sharedMesh.vertices = vertices;
			
			preHp = Done_PlayerController.PlayerHP;
			
			// Above 30 HP the bar is yellow; at 30 or below it is red.
			if(preHp > 30)
			{
				mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/HpBar/hp_yellow");
			}
			else
			{
				mesh.renderer.material.mainTexture = Resources.Load<Texture>("image/HpBar/hp_red");
			}
		}
		
		if(Boss && preHp != boss.boss_hp)
		{
			// The boss bar uses the same scaling against a maximum of 1000, so boss_hp 250 gives w
			// 0.25.
			w = boss.boss_hp/(float)BossMaxHp;
				
			Vector3[] vertices = new Vector3[BaseMesh.Length];
			for(int i = 0;i< BaseMesh.Length;i++)
			{
				vertices[i].x = (BaseMesh[i].x - Pivot.x)*w+Pivot.x;
				vertices[i].y = BaseMesh[i].y;
				vertices[i].z = BaseMesh[i].z;
			}		
			mesh.sharedMesh.vertices = vertices;
			
			preHp = boss.boss_hp;
		}
	}
}
}

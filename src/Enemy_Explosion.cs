/*
 * One-shot explosion animation. It faces the origin, tilts 90 degrees about its X axis and loads
 * numOfFile frames into the shared static array. While isFire is set, it shows one frame per
 * Update and destroys itself right after the last frame.
 */
using UnityEngine;

namespace spacebattle{	
public class Enemy_Explosion : Flare {

	public static Texture[] flareTexture;
	
	private Shader shaderName;
	
	void Awake()
	{
		idx = 0;
		if( flareTexture == null ) flareTexture = new Texture[ numOfFile ]; 
		
	}
	
	void Start()
	{
		
		
		transform.LookAt(new Vector3(0, 0, 0));
		transform.Rotate(new Vector3(90.0f,0,0));
		
		flareTexture = new Texture[ numOfFile ];
		
		for( int i = 0; i < numOfFile; i++ )
		{
			string file =path + "/" + fileBase + GetNumString( i, 4 );
			flareTexture[i] = Resources.Load<Texture>(file);
		}		
		
		if( gameObject.GetComponent< MeshRenderer >() != null )
		{
			shaderName	= Shader.Find("Unlit/Transparent");
			
			renderer.material = new Material( shaderName );
			renderer.material.mainTexture = Enemy_Explosion.flareTexture[ 0 ];
		}
	}
	
	void Update()
	{
		if( isFire && gameObject.GetComponent< MeshRenderer >() != null )
		{
			renderer.material.mainTexture = flareTexture[ idx ];
			
			idx++;
			
			// idx is tested after the increment, so each frame 0 to numOfFile-1 is shown exactly
			// once.
			if( idx >= flareTexture.Length ) 
			{
				DestroyImmediate( gameObject );
				
			}
		}
		
	}
}

}

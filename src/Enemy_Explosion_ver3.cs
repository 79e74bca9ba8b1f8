/*
 * One-shot explosion animation that faces the origin, tilts 90 degrees about X and loads numOfFile
 * frames into a shared static array. While isFire is set, it shows one frame per Update, then
 * removes itself and switches scenes.
 */
using UnityEngine;

namespace spacebattle{	
public class Enemy_Explosion_ver3 : Flare {

	public static Texture[] flareTexture;

	private Shader shaderName;
	
	void Awake()
	{
		idx = 0;
		if( flareTexture == null ) flareTexture = new Texture[ numOfFile ]; 

	}

	void Start()
	{

		
		flareTexture = new Texture[ numOfFile ];
		transform.LookAt(new Vector3(0, 0, 0));
		transform.Rotate(new Vector3(90.0f,0,0));		
		
		for( int i = 0; i < numOfFile; i++ )
		{
			string file =path + "/" + fileBase + GetNumString( i, 4 );
			flareTexture[i] = Resources.Load<Texture>(file);
			
		}	
		
		if( gameObject.GetComponent< MeshRenderer >() != null )
		{
		    shaderName = Shader.Find("Unlit/Transparent");
		    renderer.material = new Material( shaderName );

		    renderer.material.mainTexture = flareTexture[ 0 ];
		}
	}
	
	void Update()
	{
		if( isFire && gameObject.GetComponent< MeshRenderer >() != null )
		{
		    renderer.material.mainTexture = flareTexture[ idx ];
			
			idx++;
			
			if( idx >= flareTexture.Length ) 
			{
				DestroyImmediate( gameObject );
				
				// The ending scene is loaded in the same Update that removes this object after its
				// last frame.
				Application.LoadLevel("SpaceBattle_ENDING");
			}
		}

	}
}

}

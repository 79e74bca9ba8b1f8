/*
 * Loops a texture sequence on this object's mesh. Start loads numOfFile frames from Resources into
 * the shared static array. While isFire is set, Update shows the next frame each frame and wraps
 * back to zero.
 */
using UnityEngine;

namespace spacebattle
{
public class FlareShip : Flare {
	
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
			
			// Wraps the index to 0 once it reaches the array length, so the animation repeats
			// indefinitely.
			idx = ( idx += 1) == flareTexture.Length? 0: idx;
			
		}

	}
}
}

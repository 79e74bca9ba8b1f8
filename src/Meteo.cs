/*
 * Animates this object with textures held in a static array that every Meteo shares. Start faces
 * the object toward the origin, reloads numOfFile textures and applies an unlit transparent
 * material. Update shows one texture per frame while isFire is set.
 */
using UnityEngine;

namespace spacebattle{
public class Meteo : Flare {
	
	public static Texture[] flareTexture;
	private Shader shaderName;
	
	void Awake ()
	{
		idx = 0;
		
		if (flareTexture == null) {
			flareTexture = new Texture[numOfFile];
		}
	}
	
	// Use this for initialization
	void Start () {
		transform.LookAt(new Vector3(0,0,0));
		transform.Rotate(new Vector3(90,0,0));
		
		flareTexture = new Texture[numOfFile];
		
		for(int i = 0; i < numOfFile; i++)
		{
			
			string fileName = path + "/" + fileBase + GetNumString(i, 4);
			flareTexture[i] = Resources.Load<Texture>(fileName);

		}
		
		{
			if(gameObject.GetComponent<MeshRenderer>() != null)
			{
				shaderName = Shader.Find("Unlit/Transparent");
				renderer.material = new Material(shaderName);

				renderer.material.mainTexture = flareTexture[0];
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isFire)
		{
			{
				if(gameObject.GetComponent<MeshRenderer>() != null)
				{
					// Textures are shown while idx is in range; after that the last one stays
					// until idx reaches 90. With 60 textures the last frame holds for 30 more
					// frames. With more than 90 textures, the object is destroyed right after the
					// last frame.
					if(idx < flareTexture.Length)
					{
						renderer.material.mainTexture = flareTexture[idx];
					}
					else if(idx >= 90)
					{
						DestroyImmediate(gameObject);
					}
					idx++; 
				}	
			}
		}
	}
}
}

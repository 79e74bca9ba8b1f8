/*
 * Animates this object with a flip-book of textures whose names come from path, fileBase and
 * GetNumString(i, 4). The textures are loaded into a static array that all GayeWay_Power instances
 * share. Start allocates that array again, faces the origin and applies an unlit transparent
 * material. While isFire is set, Update advances one texture per rendered frame and destroys the
 * object once idx passes the end of the array.
 */
using UnityEngine;

namespace spacebattle{
public class GayeWay_Power : Flare {
	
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
		flareTexture = new Texture[numOfFile];
		transform.LookAt(new Vector3(0,0,0));
		transform.Rotate(new Vector3(90,0,0));
		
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
			if(gameObject.GetComponent<MeshRenderer>() != null)
			{
				renderer.material.mainTexture = flareTexture[idx];
				idx++;
				
				if(idx >= flareTexture.Length)
				{
					DestroyImmediate(gameObject);
				}
			}
		}
	}
}
}

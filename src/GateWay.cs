/*
 * Plays a flip-book animation on this object's mesh. Start turns the object toward the world
 * origin and builds each texture name from path, fileBase and GetNumString(i, 4). It loads
 * numOfFile textures into a static array that every GateWay shares and that each Start replaces,
 * then applies an unlit transparent material. While isFire is set, Update shows one texture per
 * rendered frame, not per second, and destroys the object after the last one.
 */
using UnityEngine;
namespace spacebattle{
public class GateWay : Flare {
	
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
}

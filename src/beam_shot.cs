/*
 * Flare subclass that loads a numbered texture sequence from Resources and, while isFire is set,
 * shows one frame per Update on the object's MeshRenderer.
 */
using UnityEngine;

namespace spacebattle
{
	public class beam_shot : Flare {

	public static Texture[] flareTexture;	// 텍스쳐

	Shader shaderName;				// 셰이더 이름

	// Awake
	void Awake ()
	{
		idx = 0;
		if (flareTexture == null)
		{
			flareTexture = new Texture[numOfFile];
		}
	}

	// Use this for initialization
	void Start () {
			idx = 0;
			// flareTexture is static, so every instance's Start reallocates and reloads the one
			// array shared by all beam_shot objects.
			flareTexture = new Texture[numOfFile];
	
		for (int i = 0; i < numOfFile; i++)
		{
			string textureName = path + "/" + fileBase + GetNumString(i, 4);
			flareTexture[i] = (Texture)Resources.Load(textureName);
		}

		if (gameObject.GetComponent<MeshRenderer> () != null)
		{
			shaderName = Shader.Find("Unlit/Transparent");
			renderer.material = new Material(shaderName);
			renderer.material.mainTexture = flareTexture[0];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	
			if (isFire && gameObject.GetComponent<MeshRenderer> () != null)
			{
				renderer.material.mainTexture = flareTexture[idx];
				// Advances and wraps: with 8 textures, idx 7 becomes 8 and then 0.
				idx = (idx += 1) == flareTexture.Length ? 0 : idx;
			}
	}
}
}

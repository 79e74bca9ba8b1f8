/*
 * Plays the same Resources texture animation as beam_shot, but through its own static texture
 * array, while isFire is set.
 */
using UnityEngine;

namespace spacebattle
{
	public class beamlighting : Flare {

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

				// Unlike Awake, Start leaves idx unchanged and always reallocates the shared
				// array, reloading each texture by a name built from path, fileBase and
				// GetNumString(i, 4).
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
						// idx wraps to zero when it reaches the array length.
						idx = (idx += 1) == flareTexture.Length ? 0 : idx;
				}
		}
}
}

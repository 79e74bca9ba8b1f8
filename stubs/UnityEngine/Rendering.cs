// Stand-in for the Unity engine: resources, materials, renderers, meshes, text, sound and render
// targets. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static string folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		// An image gives a Texture and a .mat file a Material, named after the file; else null.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object found))
				return found;
			string dir = Path.Combine(folder, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			string ext = Path.GetExtension(file ?? "").ToLowerInvariant();
			string name = Path.GetFileName(path);
			Object o = ext == ".mat" ? new Material((Shader)null) { name = name }
				: ext == ".png" || ext == ".jpg" ? new Texture { name = name } : null;
			if (o != null)
				loaded[path] = o;
			return o;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public class Texture : Object
	{
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		// The engine's "Unlit/Transparent", and each Shader "..." that a .shader file under Resources declares.
		public static Shader Find(string name)
		{
			if (found.Count == 0)
			{
				found["Unlit/Transparent"] = new Shader { name = "Unlit/Transparent" };
				if (Directory.Exists(Resources.folder))
					foreach (string f in Directory.GetFiles(Resources.folder, "*.shader", SearchOption.AllDirectories))
					{
						Match m = Regex.Match(File.ReadAllText(f), "Shader\\s+\"([^\"]+)\"");
						if (m.Success) found[m.Groups[1].Value] = new Shader { name = m.Groups[1].Value };
					}
			}
			return found.TryGetValue(name, out Shader s) ? s : null;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 2000;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> vectors = new Dictionary<string, Vector2>();

		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }

		public Material(Material source)
		{
			name = source.name; shader = source.shader; color = source.color; mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
			floats = new Dictionary<string, float>(source.floats); vectors = new Dictionary<string, Vector2>(source.vectors);
		}

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats[name]; }
		public void SetVector(string name, Vector2 value) { vectors[name] = value; }
		public Vector2 GetVector(string name) { return vectors[name]; }
	}

	// material and materials are this renderer's own copies, made on first use; sharedMaterial is as set.
	public class Renderer : Component
	{
		Material[] mats = { new Material((Shader)null) };
		bool own;

		public Material sharedMaterial { get { return mats[0]; } set { mats = new[] { value }; own = false; } }
		public Material material { get { return materials[0]; } set { sharedMaterial = value; } }

		public Material[] materials
		{
			get
			{
				if (!own) { mats = mats.Select(m => new Material(m)).ToArray(); own = true; }
				return mats;
			}
			set { mats = value; own = false; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];

		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
	}

	// mesh is this filter's own copy of sharedMesh, made on first use, which then becomes sharedMesh.
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool own;

		public Mesh mesh
		{
			get
			{
				if (!own) { sharedMesh = new Mesh { name = sharedMesh.name, vertices = sharedMesh.vertices }; own = true; }
				return sharedMesh;
			}
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true once set in this stub, unlike Unity, where it turns false when the
		/// clip ends or the source is stopped.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class GUISkin : Object
	{
	}

	public enum RenderTextureFormat { RGB565 }

	public class RenderTexture : Texture
	{
		// The target that drawing goes to; null is the screen.
		public static RenderTexture active;
		public int width, height, depth;
		public RenderTextureFormat format;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width; this.height = height; this.depth = depth; this.format = format;
		}
	}

	public static class Graphics
	{
		public static void SetRenderTarget(RenderTexture rt) { RenderTexture.active = rt; }

		public static void Blit(Texture source, RenderTexture dest, Material mat) { RenderTexture.active = dest; }
	}

	public static class GL
	{
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
	}
}

/*
 * Shared helpers for setting up and inspecting the scene that Engine keeps. Reset clears it and
 * the game's statics. Obj and Prefab build objects, and Count and Find match names exactly. Near
 * compares vectors within a tolerance, and Press gives a button one held step and one released
 * step.
 */
using System.Globalization;
using System.Linq;
using spacebattle;
using UnityEngine;
using Xunit;

// The scripts keep game state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's part: builds objects as a scene holds them.
static class Host
{
	// An empty scene, with the game's statics as a new run has them.
	public static void Reset()
	{
		Engine.Reset();
		// Invariant culture keeps the formatting of numbers, such as the comma in "12,345", the
		// same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Done_PlayerController.PlayerHP = 100;
		Done_PlayerController.Score = Done_PlayerController.temp_Score = 0;
		Done_PlayerController.stage = 1;
		camera_shake.bShake = false;
		camera_shake.ShakePower = 0;
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", float radius = 0)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		// A collider is added only when the radius is positive.
		if (radius > 0)
			go.AddComponent<SphereCollider>().radius = radius;
		return go;
	}

	public static GameObject Prefab(string name, string tag = "Untagged") { return Engine.Prefab(Obj(name, tag: tag)); }

	/// <summary>
	/// The match is exact, so instantiated copies must be counted with their "(Clone)" suffix.
	/// </summary>
	public static int Count(string name) { return Engine.scene.Count(go => go.name == name); }

	public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(go => go.name == name); }

	public static Camera ViewCamera()
	{
		return Obj("view").AddComponent<Camera>();
	}

	public static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	public static void Press(string button)
	{
		Input.SetButton(button, true);
		Engine.Step();
		Input.SetButton(button, false);
		Engine.Step();
	}
}

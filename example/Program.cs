// Plays the engine's part: builds the title scene and, when it loads, the first stage, as their scenes
// hold them, then runs frames and prints the score and HP once a second of game time.
using System;
using net.unity.vr.fxvrsdk.sensor;
using sniper;
using spacebattle;
using UnityEngine;

static class Program
{
	/// <summary>
	/// At the stub's fixed 60 frames a second this is 7200 frames, two minutes of game time, and it
	/// bounds the stage loop in Main.
	/// </summary>
	const int MaxFrames = 60 * 120;

	/// <summary>
	/// A sphere collider is added only when radius is positive, so the default radius 0 gives an
	/// object that rays and trigger checks pass over.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, string tag = "Untagged", float radius = 0)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		if (radius > 0)
			go.AddComponent<SphereCollider>().radius = radius;
		return go;
	}

	/// <summary>
	/// Made inactive, so the frame loop skips it until some behaviour calls SetActive(true) on it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject go = Obj(name, 0, 0, 0);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Each scene gets its own camera, because a level load removes every object the title scene
	/// made.
	/// </summary>
	static Camera ViewCamera()
	{
		Camera view = Obj("Main Camera", 0, 0, 0).AddComponent<Camera>();
		view.gameObject.AddComponent<SensorReader>().listener = view.gameObject.AddComponent<CameraScript>();
		return view;
	}

	/// <summary>
	/// The stub's AddComponent adds no required components, so the renderer is added before the
	/// TextMesh by hand.
	/// </summary>
	static TextMesh Text(string name, float x, float y)
	{
		GameObject go = Obj(name, x, y, 5);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	/// <summary>
	/// Taken out of the scene, so it never starts, updates or collides; copies made by Instantiate
	/// are new GameObjects and so do join the scene.
	/// </summary>
	static GameObject Prefab(string name, string tag, float radius)
	{
		return Engine.Prefab(Obj(name, 0, 0, 0, tag, radius));
	}

	/// <summary>
	/// The Rigidbody makes the engine move each copy by its velocity every frame.
	/// </summary>
	static GameObject Missile(string name, string tag, float radius, float speed)
	{
		GameObject shot = Prefab(name, tag, radius);
		shot.AddComponent<Rigidbody>();
		shot.AddComponent<Done_Mover_Player>().speed = speed;
		return shot;
	}

	/// <summary>
	/// Euler(0, 180, 0) turns forward (0, 0, 1) into (0, 0, -1), so a launcher placed at z 150
	/// faces back toward the player at the origin.
	/// </summary>
	static void Launcher(GameObject shot, float z, float delay, float fireRate)
	{
		Enemy_WeaponController launcher = Obj("launcher", 0, 0, z).AddComponent<Enemy_WeaponController>();
		launcher.transform.rotation = Quaternion.Euler(0, 180, 0);
		launcher.shot = shot;
		launcher.delay = delay;
		launcher.fireRate = fireRate;
	}

	static space Title()
	{
		ViewCamera();
		space backdrop = Obj("space", 0, 0, -20).AddComponent<space>();
		backdrop.spacebattleship = Hidden("spacebattleship");
		backdrop.startkey = Hidden("startkey");
		Text("PRESS TO START", 0, -1).gameObject.AddComponent<Start_Scene>().loadView = Hidden("loadView");
		return backdrop;
	}

	/// <summary>
	/// Runs from levelLoaded after the engine has removed every title object and cleared its
	/// invokes, coroutines and pending destroys, so everything the stage uses is built here.
	/// </summary>
	static void Stage1()
	{
		// Tagged Player with a radius 1 sphere at the origin, so shots that come within reach of
		// it raise trigger contacts.
		Obj("Player", 0, 0, 0, "Player", 1);
		Camera view = ViewCamera();
		TraceTarget trace = view.gameObject.AddComponent<TraceTarget>();
		trace.targetCamra = view;
		trace.target = Obj("target", 0, 0, 10);
		trace.backup = Obj("backup", 0, 0, 10);
		trace.shot = Missile("shot", "bullet", 0.3f, 60);
		trace.Beam = Missile("beam", "beam", 1, 80);
		trace.shotSpawn = Obj("shotSpawn", -0.5f, -0.5f, 1).transform;
		trace.shotSpawn2 = Obj("shotSpawn2", 0.5f, -0.5f, 1).transform;
		trace.BeamSpawn = Obj("BeamSpawn", 0, -0.5f, 1).transform;
		trace.beamchargebar = Hidden("beamchargebar");

		GameObject explosion = Prefab("explosion", "Untagged", 0);
		GameObject ship = Prefab("Export_enemyship", "enemy_ene", 1.5f);
		ship.AddComponent<MeshRenderer>();
		ship.AddComponent<Enemy>().explosion = explosion;
		GameObject meteor = Prefab("Meteorites_1", "meteo", 1.5f);
		Done_Mover_Ex mover = meteor.AddComponent<Done_Mover_Ex>();
		mover.speed = 0.3f;
		mover.explosion = explosion;
		Launcher(ship, 150, 1, 2.5f);
		Launcher(meteor, 80, 2, 3);

		GameObject rig = Obj("eyes", 0, 0, 0);
		rig.AddComponent<AudioSource>();
		camera_shake shake = rig.AddComponent<camera_shake>();
		shake.leftcamerapos = Obj("left eye", -0.032f, 0, 0);
		shake.rightcamerapos = Obj("right eye", 0.032f, 0, 0);
		// Parent is set after the positions; the rig sits at the origin, so the eyes keep their
		// world positions at -0.032 and 0.032, 0.064 apart.
		shake.leftcamerapos.transform.parent = shake.rightcamerapos.transform.parent = rig.transform;

		Obj("level", 0, 0, 0).AddComponent<loadlevel>().loadView = Hidden("loadView");
		Obj("hud", 0, 0, 0).AddComponent<Done_Score>().Score_number = Text("score", -2, 2);
		Obj("hud", 0, 0, 0).AddComponent<Done_PlayerHP>().PlayerHP_number = Text("hp", 2, 2);
	}

	/// <summary>
	/// frames counts every step since start; stageFrames restarts at each level load.
	/// </summary>
	static int frames, stageFrames;

	static void Step()
	{
		Engine.Step();
		frames++;
		stageFrames++;
	}

	static void Main()
	{
		Engine.Reset();
		SensorTracker.Hold(0, 0, 0, 1);
		string next = null;
		Engine.levelLoaded = () =>
		{
			Console.WriteLine("frame " + frames + ": loaded " + Application.loadedLevelName);
			// The load runs inside Engine.Step before Step adds one, so stageFrames is 0 right
			// after the loading frame and then meets 60, 120 and so on at whole seconds of stage
			// time.
			stageFrames = -1;
			if (Application.loadedLevelName == "SpaceBattle_GAME1")
				Stage1();
			else
				next = Application.loadedLevelName;
		};
		space backdrop = Title();
		Console.WriteLine("title: the backdrop comes on");
		while (!backdrop.startkey.activeSelf)
			Step();
		Console.WriteLine("frame " + frames + ": the ship and the start prompt show; pressing Fire1");
		// Held for exactly one step: Input.EndFrame copies held into last at the end of each
		// frame, so GetButtonDown is true only in that frame and GetButtonUp only in the next one.
		Input.SetButton("Fire1", true);
		Step();
		Input.SetButton("Fire1", false);
		Step();

		while (next == null && frames < MaxFrames)
		{
			Step();
			// The next == null test keeps the last report from being printed once a further level
			// has loaded.
			if (next == null && stageFrames % 60 == 0)
				Console.WriteLine("t=" + stageFrames / 60 + "s score " + Done_PlayerController.Score + " hp " + Done_PlayerController.PlayerHP);
		}
		Console.WriteLine(next == null ? "stopped after " + MaxFrames + " frames" : "next level: " + next);
	}
}

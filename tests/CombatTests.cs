/*
 * Drives the combat scripts through counted engine steps and checks what each hit, ram, charge or
 * wave leaves behind: Score, PlayerHP, spawned clones, materials and the shake flag. A hit is
 * modelled by placing a small collider, named and tagged after the weapon, on the target and
 * stepping once. Stage must run before Ship, because Ship copies the explosion prefab that Stage
 * stores in a static field. Stage also builds the camera_shake rig and a radius-1 Player collider
 * at the origin, which ramming ships and rocks reach.
 */
using spacebattle;
using UnityEngine;
using Xunit;

public class CombatTests
{
	/// <summary>
	/// Set again by every Stage call and copied into each ship that Ship builds; it is null until
	/// Stage has run.
	/// </summary>
	static GameObject explosion;

	/// <summary>
	/// Builds a tagged object with a radius-1 collider and a renderer, then adds T. It sets T's
	/// public field named explosion by reflection, so any T without that field makes GetField
	/// return null and SetValue throw.
	/// </summary>
	static T Ship<T>(string name, float z, string tag) where T : MonoBehaviour, new()
	{
		GameObject ship = Host.Obj(name, 0, 0, z, tag, 1);
		ship.AddComponent<MeshRenderer>();
		ship.AddComponent<T>();
		typeof(T).GetField("explosion").SetValue(ship.GetComponent<T>(), explosion);
		return ship.GetComponent<T>();
	}

	/// <summary>
	/// Steps once after placing the radius 0.1 collider, so the overlap is seen before the caller
	/// asserts.
	/// </summary>
	static void Hit(GameObject target, string tag)
	{
		Host.Obj(tag, target.transform.position.x, target.transform.position.y, target.transform.position.z, tag, 0.1f);
		Engine.Step();
	}

	/// <summary>
	/// Clears the scene and builds the objects the ship scripts reach: the rig with its AudioSource
	/// and two eye objects parented to it, and the Player.
	/// </summary>
	static GameObject Stage()
	{
		Host.Reset();
		explosion = Host.Prefab("boom");
		GameObject rig = Host.Obj("rig");
		rig.AddComponent<AudioSource>();
		camera_shake shake = rig.AddComponent<camera_shake>();
		shake.leftcamerapos = Host.Obj("left");
		shake.rightcamerapos = Host.Obj("right");
		shake.leftcamerapos.transform.parent = shake.rightcamerapos.transform.parent = rig.transform;
		return Host.Obj("player", 0, 0, 0, "Player", 1);
	}

	[Fact]
	public void GazeAimsTheReticleAndFiresShotsOrABeam()
	{
		Host.Reset();
		Camera view = Host.ViewCamera();
		TraceTarget trace = view.gameObject.AddComponent<TraceTarget>();
		trace.targetCamra = view;
		trace.target = Host.Obj("reticle");
		trace.backup = Host.Obj("backup", 0, 0, 5);
		trace.backup.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		trace.shot = Host.Prefab("shot");
		trace.Beam = Host.Prefab("beam");
		trace.shotSpawn = Host.Obj("spawn1", -1, -1, 1).transform;
		trace.shotSpawn2 = Host.Obj("spawn2", 1, -1, 1).transform;
		trace.BeamSpawn = Host.Obj("beamspawn", 0, -1, 1).transform;
		trace.beamchargebar = Host.Obj("bar");
		// This meteor sits on the gaze line at z 50, so the reticle has something to land on.
		GameObject meteor = Host.Obj("Meteorites_1(Clone)", 0, 0, 50, "meteo", 2);

		// A single step fires a pair from the two spawns, moves the reticle onto the meteor and
		// sets its scale to 0.5.
		Engine.Step();
		Assert.Equal(2, Host.Count("shot(Clone)"));
		Host.Near(trace.shotSpawn.position, Host.Find("shot(Clone)").transform.position);
		Host.Near(new Vector3(0, 0, 50), trace.target.transform.position);
		Host.Near(new Vector3(0.5f, 0.5f, 0.5f), trace.target.transform.localScale);
		// After 10 more steps there is still one pair; the 12th step fires the next, so shots
		// repeat every 11 steps while a meteo is gazed.
		Engine.Step(10);
		Assert.Equal(2, Host.Count("shot(Clone)"));
		Engine.Step();
		Assert.Equal(4, Host.Count("shot(Clone)"));

		// Once an enemy_ene is gazed instead, the bar shows within 40 steps with no beam yet, the
		// beam appears at BeamSpawn within 50, and no further shots are fired.
		meteor.SetActive(false);
		GameObject ship = Host.Obj("Export_enemyship(Clone)", 0, 0, 40, "enemy_ene", 2);
		Engine.Step(40);
		Assert.True(trace.beamchargebar.activeSelf);
		Assert.Equal(0, Host.Count("beam(Clone)"));
		Engine.Step(10);
		Assert.Equal(1, Host.Count("beam(Clone)"));
		Host.Near(trace.BeamSpawn.position, Host.Find("beam(Clone)").transform.position);
		Assert.Equal(4, Host.Count("shot(Clone)"));

		// With nothing gazed, the bar hides and the reticle falls back to the backup's position
		// and 0.3 scale.
		ship.SetActive(false);
		Engine.Step();
		Assert.False(trace.beamchargebar.activeSelf);
		Host.Near(new Vector3(0, 0, 5), trace.target.transform.position);
		Host.Near(new Vector3(0.3f, 0.3f, 0.3f), trace.target.transform.localScale);
	}

	[Fact]
	public void Fire1ShootsAPairAPressAndAHeldChargeFiresTheBeam()
	{
		Host.Reset();
		Done_PlayerController player = Host.Obj("player").AddComponent<Done_PlayerController>();
		player.shot = Host.Prefab("shot", "bullet");
		player.shot.AddComponent<Rigidbody>();
		player.shot.AddComponent<SphereCollider>().radius = 0.1f;
		player.shot.AddComponent<Done_Mover_Player>().speed = 30;
		player.Beam = Host.Prefab("beam", "beam");
		player.shotSpawn = Host.Obj("spawn1", -1, 0, 1).transform;
		player.shotSpawn2 = Host.Obj("spawn2", 1, 0, 1).transform;
		player.BeamSpawn = Host.Obj("beamspawn", 0, 0, 1).transform;
		player.beamchargebar = Host.Obj("bar");
		// This radius 0.5 rock sits in the left shot's path at z 12.
		Host.Obj("rock", -1, 0, 12, "meteo", 0.5f);

		// Holding Fire1 for 10 steps yields exactly one pair.
		Input.SetButton("Fire1", true);
		Engine.Step(10);
		Assert.Equal(2, Host.Count("shot(Clone)"));
		Input.SetButton("Fire1", false);
		Engine.Step(2);
		Assert.Equal(0, Host.Count("beam(Clone)"));
		GameObject shot = Host.Find("shot(Clone)");
		Assert.True(shot.transform.position.z > 1.5f);
		// Shots travel along +z at their Done_Mover_Player speed of 30.
		Host.Near(new Vector3(0, 0, 30), shot.GetComponent<Rigidbody>().velocity);
		// Within 10 more steps one shot of the pair is gone after reaching the rock.
		Engine.Step(10);
		Assert.Equal(1, Host.Count("shot(Clone)"));

		// After an 80-step hold the charge bar shows; releasing it fires one beam and hides the
		// bar.
		Input.SetButton("Fire1", true);
		Engine.Step(80);
		Assert.True(player.beamchargebar.activeSelf);
		Input.SetButton("Fire1", false);
		Engine.Step();
		Assert.Equal(1, Host.Count("beam(Clone)"));
		Assert.False(player.beamchargebar.activeSelf);
		Engine.Step(120);
		Assert.Equal(0, Host.Count("shot(Clone)"));
	}

	[Fact]
	public void EnemyFliesInFlashesWhenHitAndFallsToTheSixthBulletOrABeam()
	{
		Stage();
		Enemy enemy = Ship<Enemy>("ship", 100, "enemy_ene");
		// After one step the ship faces -z. The second step covers more distance than the first,
		// so its approach speeds up.
		Engine.Step();
		Host.Near(new Vector3(0, 0, -1), enemy.transform.forward);
		float first = 100 - enemy.transform.position.z;
		Engine.Step();
		Assert.True(100 - enemy.transform.position.z - first > first);

		// A bullet swaps in the hit material. Here the second bullet comes 9 steps after the
		// first, and the plain material returns 10 steps after that second hit.
		Hit(enemy.gameObject, "bullet");
		Assert.Equal("EnemyShip_Texture_Hit", enemy.renderer.sharedMaterial.name);
		Engine.Step(9);
		Hit(enemy.gameObject, "bullet");
		Engine.Step(9);
		Assert.Equal("EnemyShip_Texture_Hit", enemy.renderer.sharedMaterial.name);
		Engine.Step();
		Assert.Equal("EnemyShip_Texture", enemy.renderer.sharedMaterial.name);
		// Four more bullets make six, which destroys the ship, adds 80 to Score and leaves one
		// explosion clone and five bullet objects.
		for (int i = 0; i < 4; i++)
			Hit(enemy.gameObject, "bullet");
		Assert.True(enemy == null);
		Assert.Equal(80, Done_PlayerController.Score);
		Assert.Equal(5, Host.Count("bullet"));
		Assert.Equal(1, Host.Count("boom(Clone)"));

		// A beam destroys a fresh ship in one hit and adds 120, taking Score to 200.
		Hit(Ship<Enemy>("ship", 100, "enemy_ene").gameObject, "beam");
		Assert.Equal(200, Done_PlayerController.Score);
		Assert.Equal(0, Host.Count("ship"));

		// A ship spawned 3 units from the Player rams it within 15 steps: it costs 15 HP, starts
		// the shake and removes the ship.
		Ship<Enemy>("ship", 3, "enemy_ene");
		Engine.Step(15);
		Assert.Equal(85, Done_PlayerController.PlayerHP);
		Assert.True(camera_shake.bShake);
		Assert.Equal(0, Host.Count("ship"));
	}

	[Fact]
	public void PowerShipHealsUpTo100WhenBeamedAndHurtsWhenItRams()
	{
		Stage();
		// Beaming a power ship heals 10 HP, adds 200 to Score and removes the ship.
		Done_PlayerController.PlayerHP = 80;
		Hit(Ship<Power_Enemy>("power", 100, "enemy_ene").gameObject, "beam");
		Assert.Equal(90, Done_PlayerController.PlayerHP);
		Assert.Equal(200, Done_PlayerController.Score);
		Assert.Equal(0, Host.Count("power"));
		// Starting from 95, the heal stops at 100.
		Done_PlayerController.PlayerHP = 95;
		Hit(Ship<Power_Enemy>("power", 100, "enemy_ene").gameObject, "beam");
		Assert.Equal(100, Done_PlayerController.PlayerHP);

		// Ramming costs 15 HP, the same as a plain enemy, and starts the shake.
		Ship<Power_Enemy>("power", 3, "enemy_ene");
		Engine.Step(15);
		Assert.Equal(85, Done_PlayerController.PlayerHP);
		Assert.True(camera_shake.bShake);
	}

	[Fact]
	public void AsteroidsBreakOnShotsAndHurtThePlayerOnImpact()
	{
		Stage();
		Done_Mover plain = Ship<Done_Mover>("rock", 50, "meteo");
		Done_Mover_Ex big = Ship<Done_Mover_Ex>("bigrock", 60, "meteo");
		// Only the Ex rock is checked for turning to face -z.
		Engine.Step();
		Host.Near(new Vector3(0, 0, -1), big.transform.forward);
		// A bullet breaks the plain rock and a beam breaks the big one. Together they add 20 to
		// Score and leave one explosion clone.
		Hit(plain.gameObject, "bullet");
		Hit(big.gameObject, "beam");
		Assert.Equal(20, Done_PlayerController.Score);
		Assert.Equal(0, Host.Count("rock") + Host.Count("bigrock"));
		Assert.Equal(1, Host.Count("boom(Clone)"));

		// Both rocks are slowed to 0.5 and start 4 units from the Player. Within 6 steps they hit
		// it, costing 20 HP in all, adding two explosions and starting the shake.
		Ship<Done_Mover>("rock", 4, "meteo").speed = 0.5f;
		Ship<Done_Mover_Ex>("bigrock", 4, "meteo").speed = 0.5f;
		Engine.Step(6);
		Assert.Equal(80, Done_PlayerController.PlayerHP);
		Assert.Equal(3, Host.Count("boom(Clone)"));
		Assert.True(camera_shake.bShake);

		// A big rock left alone from z 100 is still there after 470 steps and gone within 12 more.
		Ship<Done_Mover_Ex>("bigrock", 100, "meteo");
		Engine.Step(470);
		Assert.Equal(1, Host.Count("bigrock"));
		Engine.Step(12);
		Assert.Equal(0, Host.Count("bigrock"));
	}

	[Fact]
	public void LauncherFiresAfterItsDelayThenAtItsRate()
	{
		Host.Reset();
		GameObject launcher = Host.Obj("launcher", 3, 0, 80);
		launcher.transform.rotation = Quaternion.Euler(0, 180, 0);
		Enemy_WeaponController weapon = launcher.AddComponent<Enemy_WeaponController>();
		weapon.shot = Host.Prefab("ship");
		weapon.delay = 1;
		weapon.fireRate = 0.5f;
		// With delay 1 nothing spawns in 59 steps and one clone appears by step 61; with fireRate
		// 0.5 a second follows 30 steps later. That fits about 60 steps per second.
		Engine.Step(59);
		Assert.Equal(0, Host.Count("ship(Clone)"));
		Engine.Step(2);
		Assert.Equal(1, Host.Count("ship(Clone)"));
		// The clone takes the launcher's position and its turned-around facing.
		Host.Near(new Vector3(3, 0, 80), Host.Find("ship(Clone)").transform.position);
		Host.Near(new Vector3(0, 0, -1), Host.Find("ship(Clone)").transform.forward);
		Engine.Step(30);
		Assert.Equal(2, Host.Count("ship(Clone)"));
	}

	[Fact]
	public void BossSendsGrowingWavesAndFallsToBulletsAndBeams()
	{
		Host.Reset();
		GameObject ship = Host.Obj("boss_ship", 0, 0, 100, "boss", 5);
		ship.AddComponent<AudioSource>();
		boss b = ship.AddComponent<boss>();
		b.enemy = Host.Prefab("enemy");
		b.boss_hit = Host.Prefab("spark");
		b.boss_explosion = Host.Prefab("blast");
		b.enemy_cnt = 2;
		Transform[] points = new Transform[8];
		for (int i = 0; i < 8; i++)
			points[i] = Host.Obj("respawn", i * 10, 20, 200).transform;
		b.enemy_respawn_1 = points[0]; b.enemy_respawn_2 = points[1]; b.enemy_respawn_3 = points[2]; b.enemy_respawn_4 = points[3];
		b.enemy_respawn_5 = points[4]; b.enemy_respawn_6 = points[5]; b.enemy_respawn_7 = points[6]; b.enemy_respawn_8 = points[7];

		// For 235 steps the boss sends nothing, keeps 1000 HP and drifts 0.05 along x each step.
		Engine.Step(235);
		Assert.Equal(0, Host.Count("enemy(Clone)"));
		Assert.Equal(1000, boss.boss_hp);
		Host.Near(new Vector3(0.05f * 235, 0, 100), ship.transform.position);
		// Within 10 more steps the first wave of enemy_cnt, 2 enemies, appears at the respawn
		// points' y 20 and z 200.
		Engine.Step(10);
		Assert.Equal(2, Host.Count("enemy(Clone)"));
		Assert.Contains(Engine.scene, go => go.name == "enemy(Clone)" && go.transform.position.z == 200 && go.transform.position.y == 20);
		// After 1085 more steps there are 9 enemies.
		Engine.Step(1085);
		Assert.Equal(9, Host.Count("enemy(Clone)"));

		// A bullet costs the boss 1 HP and is removed.
		Hit(ship, "bullet");
		Assert.Equal(999, boss.boss_hp);
		Assert.Equal(0, Host.Count("bullet"));
		Vector3 at = ship.transform.position;
		// A beam costs 50 HP and leaves a spark where the boss stood.
		Hit(ship, "beam");
		Assert.Equal(949, boss.boss_hp);
		Host.Near(at, Host.Find("spark(Clone)").transform.position);
		// At 40 HP a beam finishes the boss: its sound plays and one blast clone appears. The boss
		// object stays for 50 steps and is gone within 15 more.
		boss.boss_hp = 40;
		Hit(ship, "beam");
		Assert.True(ship.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Host.Count("blast(Clone)"));
		Engine.Step(50);
		Assert.NotNull(Host.Find("boss_ship"));
		Engine.Step(15);
		Assert.Null(Host.Find("boss_ship"));
	}

	[Fact]
	public void DamageShakesBothEyesTogetherUntilThePowerRunsOut()
	{
		Stage();
		camera_shake shake = Host.Find("rig").GetComponent<camera_shake>();
		// The rig is moved to y 1 so that a world position differs from a local one.
		shake.transform.position = new Vector3(0, 1, 0);
		camera_shake.ShakePower = 0.05f;
		camera_shake.bShake = true;
		// After one step the eyes are still 0.064 apart on x but off their rest positions at
		// ±0.032. They move together in the rig's local space, and the shake audio plays.
		Engine.Step();
		Vector3 left = shake.leftcamerapos.transform.localPosition, right = shake.rightcamerapos.transform.localPosition;
		Host.Near(new Vector3(0.064f, 0, 0), right - left, 1e-5f);
		Assert.True(Vector3.Distance(left, new Vector3(-0.032f, 0, 0)) > 0);
		Host.Near(shake.transform.position + left, shake.leftcamerapos.transform.position);
		Assert.True(shake.audio.isPlaying);
		// Shaking lasts past 21 steps and stops by step 36. ShakePower goes back to 0.05 and both
		// eyes return exactly to rest.
		Engine.Step(20);
		Assert.True(camera_shake.bShake);
		Engine.Step(15);
		Assert.False(camera_shake.bShake);
		Assert.Equal(0.05f, camera_shake.ShakePower, 5);
		Host.Near(new Vector3(-0.032f, 0, 0), shake.leftcamerapos.transform.localPosition, 1e-6f);
		Host.Near(new Vector3(0.032f, 0, 0), shake.rightcamerapos.transform.localPosition, 1e-6f);
	}
}

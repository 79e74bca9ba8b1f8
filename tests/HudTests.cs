/*
 * Checks the HUD scripts: text readouts of Score and HP, HP bars that move mesh vertices toward a
 * fixed end, and effects that swap frame textures. Frame names come from a file base and a
 * four-digit number. The helpers build text meshes, a 2-wide bar mesh whose x runs from -1 to 1,
 * and effects with three frames under "fx" named from "f".
 */
using System.Linq;
using spacebattle;
using UnityEngine;
using Xunit;

public class HudTests
{
	static TextMesh Text() { return Host.Obj("text").AddComponent<TextMesh>(); }

	static MeshFilter Bar()
	{
		GameObject bar = Host.Obj("bar");
		bar.AddComponent<MeshRenderer>();
		MeshFilter filter = bar.AddComponent<MeshFilter>();
		// Vertices run bottom-left, bottom-right, top-left, top-right, which is the order Xs
		// reports.
		filter.sharedMesh = new Mesh { vertices = new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(-1, 1, 0), new Vector3(1, 1, 0) } };
		return filter;
	}

	static float[] Xs(MeshFilter bar) { return bar.sharedMesh.vertices.Select(v => v.x).ToArray(); }

	static T Effect<T>() where T : Flare, new()
	{
		GameObject go = Host.Obj(typeof(T).Name, 0, 0, 20);
		go.AddComponent<MeshRenderer>();
		T fx = go.AddComponent<T>();
		fx.path = "fx";
		fx.fileBase = "f";
		fx.numOfFile = 3;
		fx.isFire = true;
		return fx;
	}

	static SequenceView View(int files)
	{
		GameObject plane = Host.Obj("plane");
		plane.AddComponent<MeshRenderer>();
		SequenceView view = plane.AddComponent<SequenceView>();
		view.path = "fx";
		view.fileBase = "f";
		view.numOfFile = files;
		view.isFire = true;
		return view;
	}

	/// <summary>
	/// Reads which frame is shown from the name of its texture.
	/// </summary>
	static string Frame(Component fx) { return fx.renderer.material.mainTexture.name; }

	[Fact]
	public void ReadoutsShowTheLiveScoreAndHp()
	{
		Host.Reset();
		TextMesh[] texts = { Text(), Text(), Text(), Text(), Text(), Text() };
		GameObject hud = Host.Obj("hud");
		hud.AddComponent<Done_Score>().Score_number = texts[0];
		hud.AddComponent<Clear_player_Score>().PlayerScore = texts[1];
		hud.AddComponent<Congratulation_score>().BestScore = texts[2];
		hud.AddComponent<gameover_player_Score>().PlayerScore = texts[3];
		hud.AddComponent<Done_PlayerHP>().PlayerHP_number = texts[4];
		Done_PlayerController.Score = 12345;
		Done_PlayerController.PlayerHP = 42;
		Engine.Step();
		// All four score readouts group thousands with a comma.
		Assert.All(texts.Take(4), t => Assert.Equal("12,345", t.text));
		Assert.Equal("42", texts[4].text);
		hud.AddComponent<player_HP>().PlayerHp = texts[5];
		// player_HP shows 0 for a negative HP and also writes 0 back into PlayerHP.
		Done_PlayerController.PlayerHP = -5;
		Engine.Step();
		Assert.Equal("0", texts[5].text);
		Assert.Equal(0, Done_PlayerController.PlayerHP);
	}

	[Fact]
	public void HpBarsShrinkTowardTheirPivotAndTurnRedAt30()
	{
		Host.Reset();
		boss.boss_hp = 1000;
		MeshFilter player = Bar(), right = Bar(), boss_bar = Bar(), fixed_bar = Bar();
		player.gameObject.AddComponent<PivotScale>().mesh = player;
		PivotScale r = right.gameObject.AddComponent<PivotScale>();
		r.mesh = right;
		r.MinMaxChange = false;
		PivotScale b = boss_bar.gameObject.AddComponent<PivotScale>();
		b.mesh = boss_bar;
		b.Player = false;
		b.Boss = true;
		ScaleTest_2 byW = fixed_bar.gameObject.AddComponent<ScaleTest_2>();
		byW.mesh = fixed_bar;
		byW.w = 0.5f;
		Engine.Step();
		Assert.Equal("hp_yellow", Frame(player));
		// With w 0.5 the right x moves from 1 to 0, so right x = -1 + 2w; with w 0.25 it becomes
		// -0.5.
		Assert.Equal(new float[] { -1, 0, -1, 0 }, Xs(fixed_bar));
		Done_PlayerController.PlayerHP = 50;
		boss.boss_hp = 250;
		Engine.Step();
		// At 50 HP the player bar's right edge moves to 0. With MinMaxChange off the left edge
		// moves to 0 instead. The boss bar, at 250 of 1000, keeps a quarter of its width, so its
		// right edge is at -0.5.
		Assert.Equal(new float[] { -1, 0, -1, 0 }, Xs(player));
		Assert.Equal(new float[] { 0, 1, 0, 1 }, Xs(right));
		Assert.Equal(new float[] { -1, -0.5f, -1, -0.5f }, Xs(boss_bar));
		Done_PlayerController.PlayerHP = 31;
		Engine.Step();
		// The bar is still yellow at 31 and turns red at 30.
		Assert.Equal("hp_yellow", Frame(player));
		Done_PlayerController.PlayerHP = 30;
		byW.w = 0.25f;
		Engine.Step();
		Assert.Equal("hp_red", Frame(player));
		Assert.Equal(new float[] { -1, -0.5f, -1, -0.5f }, Xs(fixed_bar));
	}

	[Fact]
	public void ScaleTestStretchesTheBarFromItsFixedEnd()
	{
		Host.Reset();
		GameObject bar = Bar().gameObject;
		bar.transform.position = new Vector3(3, 0, 0);
		bar.transform.localScale = new Vector3(2, 1, 1);
		scaleTest gauge = Host.Obj("gauge").AddComponent<scaleTest>();
		gauge.bar = bar;
		gauge.w = 0.25f;
		Engine.Step();
		// The right end stays at x 5 while the width drops from 4 to 1: 3 + 1·2 before, 4.5 +
		// 1·0.5 after.
		Host.Near(new Vector3(0.5f, 1, 1), bar.transform.localScale);
		Host.Near(new Vector3(4.5f, 0, 0), bar.transform.position);
	}

	[Fact]
	public void HealFlashTogglesFiveTimesAndEndsClear()
	{
		Host.Reset();
		GameObject flash = Host.Obj("flash");
		flash.AddComponent<MeshRenderer>();
		flash.AddComponent<HPBouns>();
		Done_PlayerController.PlayerHP = 80;
		// The flash stays clear while HP holds at 80.
		Engine.Step(2);
		Assert.Equal(Color.clear, flash.renderer.material.color);
		// When HP rises to 90 the colour becomes (0, 255, 255, 255). It is clear again by step 20,
		// on by step 30, and clear at steps 80 and 140.
		Done_PlayerController.PlayerHP = 90;
		Engine.Step();
		Color on = new Color(0, 255, 255, 255);
		Assert.Equal(on, flash.renderer.material.color);
		Engine.Step(19);
		Assert.Equal(Color.clear, flash.renderer.material.color);
		Engine.Step(10);
		Assert.Equal(on, flash.renderer.material.color);
		Engine.Step(50);
		Assert.Equal(Color.clear, flash.renderer.material.color);
		Engine.Step(60);
		Assert.Equal(Color.clear, flash.renderer.material.color);
	}

	[Fact]
	public void LoopingEffectsCycleTheirFramesWhileFiring()
	{
		Host.Reset();
		Flare[] loops = { Effect<Charge_shot>(), Effect<FlareShip>(), Effect<beam_shot>(), Effect<beamlighting>() };
		SequenceView view = View(3), single = View(2);
		// Looping effects step one frame per engine step and wrap from f0002 back to f0000.
		string[] frames = { "f0000", "f0001", "f0002", "f0000" };
		for (int i = 0; i < 4; i++)
		{
			Engine.Step();
			Assert.All(loops, fx => Assert.Equal(frames[i], Frame(fx)));
			// SequenceView never shows f0000. With 3 files it alternates f0001 and f0002, and with
			// 2 it stays on f0001.
			Assert.Equal(i % 2 == 0 ? "f0001" : "f0002", Frame(view));
			Assert.Equal("f0001", Frame(single));
		}
		// Turning isFire off returns the effect to f0000.
		loops[0].isFire = false;
		Engine.Step();
		Assert.Equal("f0000", Frame(loops[0]));
		// GetNumString pads to 4 digits but keeps longer numbers whole.
		Assert.Equal("0007", loops[0].GetNumString(7, 4));
		Assert.Equal("12345", view.GetNumString(12345, 4));
	}

	[Fact]
	public void OneShotEffectsPlayOnceAndMeteoHoldsItsLastFrame()
	{
		Host.Reset();
		Flare[] once = { Effect<Enemy_Explosion>(), Effect<Enemy_Explosion_ver2>(), Effect<GateWay>(), Effect<GayeWay_Power>() };
		Meteo meteo = Effect<Meteo>();
		// One-shot effects show f0001 after 2 steps and destroy themselves on the third.
		Engine.Step(2);
		Assert.All(once, fx => Assert.Equal("f0001", Frame(fx)));
		Engine.Step();
		Assert.All(once, fx => Assert.True(fx == null));
		// Meteo is still on f0002 after 90 steps and is gone on the 91st.
		Engine.Step(87);
		Assert.Equal("f0002", Frame(meteo));
		Engine.Step();
		Assert.True(meteo == null);
	}
}

/*
 * Checks scene changes: loadlevel's score thresholds and game over, the title and ending screens,
 * the intro backdrop, and four gaze menus. Menus are driven by turning the view camera toward
 * radius-1 items with LookAt and stepping. The tests expect the gazed item to turn red and the
 * others white, and a choice to load or quit only after a dwell. loadedLevelName stays null and
 * loadedLevel stays -1 until something loads.
 */
using spacebattle;
using UnityEngine;
using Xunit;

public class SceneFlowTests
{
	/// <summary>
	/// Starts inactive so a test can tell whether a script reveals it.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject go = Host.Obj(name);
		go.SetActive(false);
		return go;
	}

	// A menu item in front of the view camera.
	static GameObject Item(string name, float x)
	{
		GameObject item = Host.Obj(name, x, 0, 10, radius: 1);
		item.AddComponent<MeshRenderer>();
		return item;
	}

	static void Gaze(Camera view, GameObject item, int frames)
	{
		view.transform.LookAt(item.transform.position);
		Engine.Step(frames);
	}

	static GameObject Text(string name)
	{
		GameObject text = Host.Obj(name);
		text.AddComponent<TextMesh>();
		// Starts clear so the first blink state can be told apart.
		text.AddComponent<MeshRenderer>().material.color = Color.clear;
		return text;
	}

	// Clear until frame 101, white until 201, and so on.
	static void AssertBlinks(GameObject text)
	{
		Engine.Step(100);
		Assert.Equal(Color.clear, text.renderer.material.color);
		Engine.Step();
		Assert.Equal(Color.white, text.renderer.material.color);
		Engine.Step(100);
		Assert.Equal(Color.clear, text.renderer.material.color);
		Engine.Step(101);
		Assert.Equal(Color.white, text.renderer.material.color);
	}

	[Fact]
	public void ScoreMovesThroughTheStagesAndNoHpEndsTheGame()
	{
		Host.Reset();
		string[] next = { "SpaceBattle_GAME2", "SpaceBattle_GAME3", "SpaceBattle_GAME4", "SpaceBattle_GAME5", "SpaceBattle_GAME_BOSS" };
		int[] needed = { 1000, 3000, 6000, 10000, 15000 };
		// One point short of needed[i] keeps the previous level; reaching it loads next[i] and
		// shows loading.
		for (int i = 0; i < 5; i++)
		{
			GameObject loading = Hidden("loading");
			Host.Obj("level").AddComponent<loadlevel>().loadView = loading;
			Done_PlayerController.Score = needed[i] - 1;
			Engine.Step();
			Assert.Equal(i == 0 ? null : next[i - 1], Application.loadedLevelName);
			Done_PlayerController.Score = needed[i];
			Engine.Step();
			Assert.Equal(next[i], Application.loadedLevelName);
			Assert.True(loading.activeSelf);
			// Advancing copies Score into temp_Score and sets stage to i + 2.
			Assert.Equal(needed[i], Done_PlayerController.temp_Score);
			Assert.Equal(i + 2, Done_PlayerController.stage);
		}
		Host.Obj("level").AddComponent<loadlevel>().loadView = Hidden("loading");
		// HP 0 loads the game-over scene.
		Done_PlayerController.PlayerHP = 0;
		Engine.Step();
		Assert.Equal("SpaceBattle_GAMEOVER", Application.loadedLevelName);
	}

	[Fact]
	public void TitleBlinksAndFire1StartsTheFirstStage()
	{
		Host.Reset();
		GameObject text = Text("title");
		Start_Scene title = text.AddComponent<Start_Scene>();
		title.loadView = Hidden("loading");
		AssertBlinks(text);
		// A Fire1 press shows loading and starts the first stage.
		Host.Press("Fire1");
		Assert.True(title.loadView.activeSelf);
		Assert.Equal("SpaceBattle_GAME1", Application.loadedLevelName);
	}

	[Fact]
	public void IntroBackdropComesOnThenShowsTheShipAndPrompt()
	{
		Host.Reset();
		Done_PlayerController.Score = Done_PlayerController.temp_Score = 500;
		GameObject backdrop = Host.Obj("backdrop");
		space intro = backdrop.AddComponent<space>();
		intro.spacebattleship = Hidden("ship");
		intro.startkey = Hidden("prompt");
		// The first step clears both Score and temp_Score.
		Engine.Step();
		Assert.Equal(0, Done_PlayerController.Score + Done_PlayerController.temp_Score);
		Vector3 at = backdrop.transform.position, size = backdrop.transform.localScale;
		// Each step moves the backdrop farther along z and enlarges it.
		Engine.Step();
		Assert.True(backdrop.transform.position.z > at.z && backdrop.transform.localScale.x > size.x);
		// The ship and prompt appear on step 502. space then removes itself, so the backdrop stops
		// moving.
		Engine.Step(499);
		Assert.False(intro.spacebattleship.activeSelf);
		Engine.Step();
		Assert.True(intro.spacebattleship.activeSelf && intro.startkey.activeSelf);
		Assert.Null(backdrop.GetComponent<space>());
		at = backdrop.transform.position;
		Engine.Step(5);
		Assert.Equal(at, backdrop.transform.position);
	}

	[Fact]
	public void OpeningMenuLoadsWhatTheGazeRestsOn()
	{
		foreach (string pick in new[] { "GAME", "MAIN" })
		{
			Host.Reset();
			Camera view = Host.ViewCamera();
			OpeningMenu menu = view.gameObject.AddComponent<OpeningMenu>();
			menu.ViewCamra = view;
			menu.Game = Item("GAME", 0);
			menu.Main = Item("MAIN", 5);
			menu.loadView = Hidden("loading");
			GameObject item = pick == "GAME" ? menu.Game : menu.Main;
			// A 60-step gaze turns the item red but does not load it.
			Gaze(view, item, 60);
			Assert.Equal(Color.red, item.renderer.material.color);
			// Looking at another object turns both items white again.
			Gaze(view, Item("OTHER", -5), 1);
			Assert.Equal(Color.white, menu.Game.renderer.material.color);
			Assert.Equal(Color.white, menu.Main.renderer.material.color);
			Gaze(view, pick == "GAME" ? menu.Main : menu.Game, 60);
			// Gazing at the other item and then returning restarts the dwell. After 60 steps
			// nothing has loaded, and the load follows within 10 more.
			Gaze(view, item, 60);
			Assert.Null(Application.loadedLevelName);
			Engine.Step(10);
			Assert.Equal(pick == "GAME" ? "SpaceBattle_GAME1" : "MAIN", Application.loadedLevelName);
			Assert.True(menu.loadView.activeSelf);
		}
	}

	[Fact]
	public void StageMenuGoesToTheOpeningTheNextStageOrQuits()
	{
		foreach (string pick in new[] { "MAIN", "NEXT", "EXIT" })
		{
			Host.Reset();
			Done_PlayerController.stage = 3;
			Camera view = Host.ViewCamera();
			MenuSelect menu = view.gameObject.AddComponent<MenuSelect>();
			menu.ViewCamra = view;
			menu.Main = Item("MAIN", -5);
			menu.Next = Item("NEXT", 0);
			menu.Exit = Item("EXIT", 5);
			GameObject item = Host.Find(pick);
			Gaze(view, item == menu.Main ? menu.Exit : menu.Main, 60);
			Gaze(view, item, 60);
			foreach (GameObject i in new[] { menu.Main, menu.Next, menu.Exit })
				Assert.Equal(i == item ? Color.red : Color.white, i.renderer.material.color);
			Assert.Equal(-1, Application.loadedLevel);
			// NEXT loads by index, equal to stage 3. MAIN loads by name, and EXIT quits.
			Engine.Step(10);
			Assert.Equal(pick == "EXIT", Application.quitRequested);
			Assert.Equal(pick == "MAIN" ? "SpaceBattle_OPENING" : null, Application.loadedLevelName);
			Assert.Equal(pick == "NEXT" ? 3 : -1, Application.loadedLevel);
		}
	}

	[Fact]
	public void GameOverMenuRestartsRetriesOrQuitsByGazeOrFire1()
	{
		foreach (string pick in new[] { "MAIN", "RETRY", "EXIT" })
		{
			Host.Reset();
			Done_PlayerController.stage = 3;
			Done_PlayerController.temp_Score = 500;
			Done_PlayerController.Score = 700;
			Camera view = Host.ViewCamera();
			GameOverMenu menu = view.gameObject.AddComponent<GameOverMenu>();
			menu.ViewCamra = view;
			menu.Main = Item("MAIN", -5);
			menu.Retry = Item("RETRY", 0);
			menu.Exit = Item("EXIT", 5);
			menu.loadView = Hidden("loading");
			Gaze(view, pick == "RETRY" ? menu.Main : menu.Retry, 60);
			// One gazed step is enough to turn the item red.
			Gaze(view, Host.Find(pick), 1);
			Assert.Equal(Color.red, Host.Find(pick).renderer.material.color);
			// RETRY is confirmed with Fire1. MAIN and EXIT need a dwell longer than 60 steps and
			// no more than 70.
			if (pick == "RETRY")
				Host.Press("Fire1");
			else
			{
				Engine.Step(60);
				Assert.False(menu.loadView.activeSelf || Application.quitRequested);
				Engine.Step(10);
			}
			Assert.Equal(pick != "EXIT", menu.loadView.activeSelf);
			Assert.Equal(pick == "EXIT", Application.quitRequested);
			Assert.Equal(pick == "MAIN" ? "SpaceBattle_OPENING" : null, Application.loadedLevelName);
			Assert.Equal(pick == "RETRY" ? 3 : -1, Application.loadedLevel);
			// MAIN resets Score to 0 and stage to 1. RETRY restores Score from temp_Score, 500,
			// and reloads index 3. EXIT leaves 700.
			Assert.Equal(pick == "MAIN" ? 0 : pick == "RETRY" ? 500 : 700, Done_PlayerController.Score);
			Assert.Equal(pick == "MAIN" ? 1 : 3, Done_PlayerController.stage);
		}
	}

	[Fact]
	public void CongratulationsMenuStartsOverOrQuits()
	{
		foreach (string pick in new[] { "MAIN", "EXIT" })
		{
			Host.Reset();
			Done_PlayerController.stage = 6;
			Done_PlayerController.Score = Done_PlayerController.temp_Score = 20000;
			Camera view = Host.ViewCamera();
			CongratuMenu menu = view.gameObject.AddComponent<CongratuMenu>();
			menu.ViewCamra = view;
			menu.Main = Item("MAIN", -5);
			menu.Exit = Item("EXIT", 5);
			menu.loadView = Hidden("loading");
			Gaze(view, Host.Find(pick == "MAIN" ? "EXIT" : "MAIN"), 60);
			Gaze(view, Host.Find(pick), 60);
			Assert.False(Application.quitRequested);
			Assert.Null(Application.loadedLevelName);
			Engine.Step(10);
			Assert.Equal(pick == "EXIT", Application.quitRequested);
			Assert.Equal(pick == "MAIN" ? "SpaceBattle_OPENING" : null, Application.loadedLevelName);
			// MAIN resets stage to 1 and both scores to 0; EXIT leaves stage 6 and both scores at
			// 20000.
			Assert.Equal(pick == "MAIN" ? 1 : 6, Done_PlayerController.stage);
			Assert.Equal(pick == "MAIN" ? 0 : 40000, Done_PlayerController.Score + Done_PlayerController.temp_Score);
		}
	}

	[Fact]
	public void EndingBlinksAndQuitsOnExitAfterTheLastExplosion()
	{
		Host.Reset();
		GameObject blast = Host.Obj("blast", 0, 0, 20);
		blast.AddComponent<MeshRenderer>();
		Enemy_Explosion_ver3 last = blast.AddComponent<Enemy_Explosion_ver3>();
		last.path = "fx";
		last.fileBase = "f";
		last.numOfFile = 3;
		last.isFire = true;
		// The ending loads on the step the last explosion destroys itself.
		Engine.Step(2);
		Assert.Null(Application.loadedLevelName);
		Engine.Step();
		Assert.True(last == null);
		Assert.Equal("SpaceBattle_ENDING", Application.loadedLevelName);

		GameObject text = Text("thanks");
		text.AddComponent<End_Scene>();
		AssertBlinks(text);
		Assert.False(Application.quitRequested);
		// After the blinking, the Exit button quits.
		Host.Press("Exit");
		Assert.True(Application.quitRequested);
	}
}

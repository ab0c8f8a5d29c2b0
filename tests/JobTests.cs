/*
 * Each test plays one job through Engine loads, frames, clicks and touches, then checks what a
 * player would see and hear: material alpha, the loaded level, the static counters on HudScript
 * and CameraSpawner, and the clip names from Heard. Most game tests start with StartGame, so both
 * stores hold 50.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/jobs.md, in its order.
public class JobTests : Play
{
	[Fact]
	public void SplashFadesInHoldsFadesOutThenLoadsTheTitle()
	{
		Engine.Load("SplashScreen");
		Material picture = Get<Renderer>("Splash").material;
		Engine.Frame();
		// The first frame gives a faint alpha. After 1.5 s the fade-in is complete, one second
		// later the picture is about half faded out, and 0.6 s more reaches the title.
		Assert.InRange(picture.color.a, 0.01f, 0.03f);
		Engine.Play(1.5f);
		Assert.True(picture.color.a >= 1);
		Engine.Play(1);
		Assert.InRange(picture.color.a, 0.3f, 0.7f);
		Engine.Play(0.6f);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
		Engine.Load("SplashScreen");
		// A click on a freshly loaded splash goes to the title without waiting.
		Engine.Click(0, 0);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void PlayOpensTheLoadingScreenAndFire1TheLevel()
	{
		Engine.Load("TitleScreen");
		// (400, 240) is Play. It opens the loading screen with "Game" as the level to load,
		// sounding Select and then Loaded.
		Engine.Click(400, 240);
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
		Assert.Equal("Game", FakeLoading.LoaderString);
		Assert.Equal(new[] { "Select", "Loaded" }, Heard());
		Engine.Click(0, 0);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void ModeButtonsChooseEachPlayersThingAndLightIt()
	{
		Engine.Load("Game");
		Engine.Frame();
		// Before any click, Blue is the lit choice at full alpha and the others sit at 0.3.
		Assert.Equal(1, Get<Renderer>("Blue").material.color.a);
		Assert.Equal(0.3f, Get<Renderer>("KillerBlue").material.color.a);
		// 155 is player 1's KillerBlue and 525 is player 2's GatherRed. Each side keeps its own
		// choice, and the choice it replaces dims.
		Engine.Click(155, 455);
		Engine.Click(525, 455);
		Assert.Equal(mode.KillerBlue, CameraSpawner.SpawnMode);
		Assert.Equal(mode.GatherRed, CameraSpawner.SpawnModeP2);
		Assert.Equal(1, Get<Renderer>("KillerBlue").material.color.a);
		Assert.Equal(0.3f, Get<Renderer>("Blue").material.color.a);
		Assert.Equal(1, Get<Renderer>("GatherRed").material.color.a);
		Assert.Equal(new[] { "Select", "Select" }, Heard());
	}

	[Fact]
	public void ClicksPlaceEachPlayersChoiceOnItsHalfAndPay()
	{
		StartGame();
		Assert.Equal(50, HudScript.ResBlue);
		// With no button pressed, player 1 places a default Blue unit for 20, taking 50 to 30. 465
		// then picks player 2's first button.
		Engine.Click(200, 240);
		Place(465, 600, 240);
		Assert.Equal(6, GameObject.Find("BlueUnit(Clone)").transform.position.y);
		Assert.True(GameObject.Find("RedUnit(Clone)"));
		Assert.Equal(30, HudScript.ResBlue);
		Assert.Equal(30, HudScript.ResRed);
		Assert.Equal(2, HudScript.theUnits);
		Assert.Equal(new[] { "Creation", "Select", "Creation" }, Heard());
	}

	[Fact]
	public void TouchesWorkAsClicks()
	{
		Input.multiTouchEnabled = true;
		// Zeroed values show that loading the title sets 800 by 480 and a sleep timeout of -1,
		// Unity's never-sleep value.
		Screen.width = Screen.height = Screen.sleepTimeout = 0;
		Engine.Load("TitleScreen");
		Engine.Frame();
		Assert.Equal((800, 480, -1), (Screen.width, Screen.height, Screen.sleepTimeout));
		Engine.Touch(400, 240);
		Assert.Equal("LoadingScreen", Application.loadedLevelName);
		StartGame();
		// 95 picks GatherBlue, which costs 10 and leaves 40.
		Engine.Touch(95, 455);
		Engine.Touch(200, 240);
		Assert.Equal(1, HudScript.UBlue);
		Assert.Equal(40, HudScript.ResBlue);
		Engine.Touch(400, 455);
		Assert.True(PauseSystem.isPaused);
	}

	[Fact]
	public void TheFieldKeepsItsNodesBetweenTheCubes()
	{
		Engine.Load("Game");
		Engine.Frame();
		GameObject[] nodes = GameObject.FindGameObjectsWithTag("Resource");
		Assert.Equal(4, nodes.Length);
		Assert.All(nodes, n => Assert.True(n.transform.position.x >= 120 && n.transform.position.x <= 680 && n.transform.position.z >= 40 && n.transform.position.z <= 420));
		Resources node = nodes[0].GetComponent<Resources>();
		Assert.Equal(40, node.currentResources);
		node.TakeResources(50);
		Engine.Frame();
		Assert.Equal(39f / 20, node.visualSphere.transform.localScale.x, 3);
		// A draw far beyond the store removes the node within two frames, yet four nodes remain,
		// so a new one replaces it.
		node.TakeResources(2000);
		Engine.Play(0.04f);
		Assert.True(node == null);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Resource").Length);
	}

	[Fact]
	public void AGathererBringsItsLoadHome()
	{
		StartGame();
		Place(95, 200, 240);
		BaseScript home = Get<BaseScript>("BlueBase");
		// Until steps 0.02 s frames, so 20 s allows up to 1000 of them. One trip home adds 20 to
		// the 40 left after paying.
		Until(() => HudScript.ResBlue > 40, 20);
		Assert.Equal(60, HudScript.ResBlue);
		Assert.Equal(20, home.speed);
		Engine.Play(2.1f);
		Assert.Equal(5, home.speed);
	}

	[Fact]
	public void AKillerShootsAnEnemyDeadThenGoesForItsBase()
	{
		StartGame();
		// The blue gatherer at x 380 and the red killer, from player 2's third button, at x 420
		// start 40 apart.
		Place(95, 380, 240);
		Place(585, 420, 240);
		Until(() => HudScript.UBlue == 0, 5);
		Assert.Equal((1, 0, 1), (HudScript.KillsBlue, HudScript.KillsRed, HudScript.theUnits));
		Assert.Contains("Laser", Heard());
		Assert.Equal("Death", Heard().Last());
		Assert.True(GameObject.Find("Death(Clone)"));
		Engine.Play(1.1f);
		Assert.False(GameObject.Find("Death(Clone)"));
		// With no enemy left, the killer damages the blue base, and that damage comes out of
		// ResBlue.
		Until(() => HudScript.ResBlue < 40, 10);
	}

	[Fact]
	public void ANukeScattersThenKillsTheUnitsButNotTheBase()
	{
		StartGame();
		HudScript.ResBlue = 500;
		// 500 covers the gatherer and the Nuke from button 275, which lands 30 to the gatherer's
		// left. The unit is pushed away, then both are gone by 1.6 s, and the store ends at 340.
		Place(95, 150, 240);
		Place(275, 120, 240);
		UnitBrain unit = Get<UnitBrain>("BlueGatherer(Clone)");
		Transform nuke = GameObject.Find("Nuke(Clone)").transform;
		Engine.Frame();
		Assert.Equal(AIState.Nuke, unit.currentState);
		float before = Vector3.Distance(unit.transform.position, nuke.position);
		Engine.Play(0.5f);
		Assert.True(Vector3.Distance(unit.transform.position, nuke.position) > before);
		Engine.Play(1.1f);
		Assert.True(unit == null);
		Assert.False(GameObject.Find("Nuke(Clone)"));
		Assert.Equal((0, 1, 340), (HudScript.UBlue, HudScript.KillsBlue, HudScript.ResBlue));
	}

	[Fact]
	public void AFlagDrawsUnitsThenGoes()
	{
		StartGame();
		HudScript.ResBlue = 500;
		Place(95, 200, 240);
		// 335 is Mag, which places a Flag. The unit is drawn toward it until the flag goes, before
		// 3.1 s.
		Place(335, 240, 240);
		UnitBrain unit = Get<UnitBrain>("BlueGatherer(Clone)");
		FlagScript flag = Get<FlagScript>("Flag(Clone)");
		Engine.Frame();
		Assert.Equal(AIState.Flag, unit.currentState);
		float before = Vector3.Distance(unit.transform.position, flag.transform.position);
		Engine.Play(0.5f);
		Assert.True(Vector3.Distance(unit.transform.position, flag.transform.position) < before);
		Assert.InRange(flag.visualSphere.localScale.x, 0.4f, 0.6f);
		Engine.Play(2.6f);
		Assert.True(flag == null);
		Engine.Frame();
		Assert.NotEqual(AIState.Flag, unit.currentState);
	}

	[Fact]
	public void ABaseBelowZeroLosesTheGame()
	{
		StartGame();
		BaseScript red = Get<BaseScript>("RedBase");
		// Damage comes from the store: 30 takes 50 to 20 with no message yet, and a second 30
		// passes zero so Blue wins.
		red.SendMessage("TakeDamage", 30);
		Assert.Equal((20, 1, ""), (HudScript.ResRed, red.speed, Text("GameOverObject")));
		red.SendMessage("TakeDamage", 30);
		Assert.Equal("Blue  Wins", Text("GameOverObject"));
		// The win holds the level through 4.9 s and reaches the title by 5.1 s.
		Engine.Play(4.9f);
		Assert.Equal("Game", Application.loadedLevelName);
		Engine.Play(0.2f);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void TheHudShowsStoresUnitsAndKillsFromZero()
	{
		StartGame();
		Engine.Click(200, 240);
		// The BlueKills label shows KillsRed, so 2 appears there.
		HudScript.KillsRed = 2;
		Engine.Frame();
		Assert.Equal("Blue Resources: 30 / 500", Text("BlueResources"));
		Assert.Equal("Red Resources: 50 / 500", Text("RedResources"));
		Assert.Equal("Blue Units: 1 / 20", Text("BlueUnits"));
		Assert.Equal("Red Units: 0 / 20", Text("RedUnits"));
		Assert.Equal("Units: 1", Text("Units"));
		Assert.Equal("Kills: 2", Text("BlueKills"));
		Assert.Equal(Color.cyan, Get<Renderer>("BlueUnits").material.color);
		Assert.Equal(Color.red, Get<Renderer>("RedUnits").material.color);
		// A reload restarts every counter at zero, since the stores reach 50 only after a second.
		Engine.Load("Game");
		Engine.Frame();
		Assert.Equal(("Blue Resources: 0 / 500", "Units: 0", "Kills: 0"), (Text("BlueResources"), Text("Units"), Text("BlueKills")));
	}

	[Fact]
	public void PauseStopsTimeAndPlacingUntilResumeOrQuit()
	{
		StartGame();
		Engine.Click(400, 455);
		Assert.Equal((0, "Paused", true), (Time.timeScale, Get<GUITexture>("Pause").texture.name, Get<Collider>("Resume").enabled));
		float time = Time.time;
		// While paused, a field click neither places a unit nor advances Time.time.
		Engine.Click(200, 240);
		Assert.Equal((time, 0, 50), (Time.time, HudScript.UBlue, HudScript.ResBlue));
		Engine.Click(320, 240);
		Assert.Equal((1, "PauseButton", false), (Time.timeScale, Get<GUITexture>("Pause").texture.name, Get<Collider>("Resume").enabled));
		// The four Selects are pause, resume, pause and Quit. Quit also clears isPaused.
		Engine.Click(400, 455);
		Engine.Click(480, 240);
		Assert.Equal(("TitleScreen", false), (Application.loadedLevelName, PauseSystem.isPaused));
		Assert.Equal(new[] { "Select", "Select", "Select", "Select" }, Heard());
	}

	[Fact]
	public void EachSoundMessagePlaysItsClip()
	{
		Engine.Load("Game");
		SoundManager sounds = Get<SoundManager>("SoundManager");
		Assert.Equal(0.5f, sounds.audio.volume);
		foreach (string message in new[] { "PlayLaserFX", "PlaySelectFX", "PlayCreationFX", "PlayNoFX", "PlayLoadedFX", "PlayDeathFX" })
		{
			sounds.SendMessage(message);
		}
		Assert.Equal(new[] { "Laser", "Select", "Creation", "No", "Loaded", "Death" }, Heard());
		// The source keeps the last clip and is still playing it.
		Assert.Equal(("Death", true), (sounds.audio.clip.name, sounds.audio.isPlaying));
	}

	[Fact]
	public void PulsesScrollsAndSpins()
	{
		Engine.Load("LoadingScreen");
		Engine.Play(0.1f);
		float alpha = Get<GUITexture>("LoadingPicture").color.a;
		Engine.Play(0.1f);
		Assert.NotEqual(alpha, Get<GUITexture>("LoadingPicture").color.a);
		Engine.Load("TitleScreen");
		Engine.Play(0.5f);
		Material title = Get<Renderer>("Title").material;
		alpha = title.color.a;
		Assert.InRange(alpha, 0.2f, 1.2f);
		Engine.Frame();
		Assert.NotEqual(alpha, title.color.a);
		// The background's texture offset moves by 0.01 per second of Time.time.
		Assert.Equal(Time.time * 0.01f, Get<Renderer>("Background").material.mainTextureOffset.x, 4);
		Assert.Equal(46.8f, Get<Transform>("Spinner").localEulerAngles.y, 1);
	}
}

// The game's scenes, laid out in code as the engine's scene files would hold them: objects, tags, components,
// children, inspector values, and prefabs as inactive objects. The screen is 800 x 480, and its pixels are world x and z.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each name maps to a layout that Engine.Load runs after destroying every object of the old
	/// scene, so a layout builds its whole scene afresh, including shared objects such as the
	/// SoundManager and the Main Camera; Application.LoadLevel throws for a name that is not
	/// registered here.
	/// </summary>
	public static void Register()
	{
		Engine.Register("SplashScreen", SplashScreen);
		Engine.Register("TitleScreen", TitleScreen);
		Engine.Register("LoadingScreen", LoadingScreen);
		Engine.Register("Game", Game);
	}

	/// <summary>
	/// The scale is also the collider box, centred on the position: Make("Play", 400, 1, 240, 200,
	/// 1, 80) covers x 300 to 500 and z 200 to 280, and a click at 400 240 lands inside it, because
	/// screen y maps to world z.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, float size = 1, float height = 1, float depth = 1)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		made.transform.localScale = new Vector3(size, height, depth);
		return made;
	}

	static GameObject Prefab(string name, float size)
	{
		GameObject prefab = Make(name, 0, 0, 0, size, size, size);
		// Inactive, so Live leaves it out: it gets no messages, Find cannot see it, and physics
		// ignores it until Instantiate makes an active copy. The prefab sits at the origin, and
		// Instantiate moves the copy and its children by the spawn position minus that origin.
		prefab.active = false;
		return prefab;
	}

	static Transform Child(GameObject parent, string name)
	{
		// Made at the origin like its prefab parent, so Instantiate's shift carries it onto the
		// clone; it has a Renderer but no Collider, so raycasts and triggers never see it.
		Transform child = Make(name, 0, 0, 0).transform;
		child.SetParent(parent.transform);
		child.gameObject.AddComponent<Renderer>();
		return child;
	}

	/// <summary>
	/// Art and sounds are only named blank objects, and that name is what the host prints for
	/// textures and played sounds.
	/// </summary>
	static T Picture<T>(string name) where T : Object, new() => new T { name = name };

	static GameObject MainCamera(bool converter, bool forceRez = false)
	{
		// At height 100 the camera's straight-down rays start above every collider laid out here;
		// the tallest are the bases, whose tops are at 12.
		GameObject camera = Make("Main Camera", 400, 100, 240);
		// Camera.main looks for this tag, and a frame turns a click into OnMouseDown only while
		// some live camera object has it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		if (converter)
		{
			camera.AddComponent<MouseEventConverter>().forceRez = forceRez;
		}
		return camera;
	}

	static void Sounds()
	{
		// Each scene that plays sounds builds its own manager, since loading a scene destroys the
		// old one.
		GameObject manager = Make("SoundManager", 0, 0, 0);
		manager.AddComponent<AudioSource>();
		SoundManager sounds = manager.AddComponent<SoundManager>();
		sounds.LaserFX = Picture<AudioClip>("Laser");
		sounds.SelectFX = Picture<AudioClip>("Select");
		sounds.CreationFX = Picture<AudioClip>("Creation");
		sounds.DeathFX = Picture<AudioClip>("Death");
		sounds.NoFX = Picture<AudioClip>("No");
		sounds.LoadFX = Picture<AudioClip>("Loaded");
	}

	static void SplashScreen()
	{
		GameObject splash = Make("Splash", 400, 0, 240, 800, 1, 480);
		splash.AddComponent<Renderer>();
		GuiFadeIn fade = splash.AddComponent<GuiFadeIn>();
		fade.hold = true;
		fade.fadeMultiplier = 1;
		fade.levelToLoad = "TitleScreen";
		MainCamera(false);
	}

	static void TitleScreen()
	{
		// Play is the only collider laid out in this scene, so any click inside its box hits it.
		GameObject play = Make("Play", 400, 1, 240, 200, 1, 80);
		play.AddComponent<Collider>();
		play.AddComponent<GotoScene>().levelToLoad = "Game";
		GameObject title = Make("Title", 400, 1, 380);
		title.AddComponent<TextMesh>().text = "Two Sides";
		title.AddComponent<Renderer>();
		FadeSystems pulse = title.AddComponent<FadeSystems>();
		pulse.speed = 1;
		pulse.extra = 0.2f;
		Make("Background", 400, 0, 240, 800, 1, 480).AddComponent<Renderer>().gameObject.AddComponent<TexturePanner>();
		Make("Spinner", 400, 1, 100).AddComponent<Rotate>().speed = new Vector3(0, 90, 0);
		Sounds();
		MainCamera(true, true);
	}

	static void LoadingScreen()
	{
		Make("Loader", 0, 0, 0).AddComponent<FakeLoading>();
		GameObject picture = Make("LoadingPicture", 400, 0, 240);
		picture.AddComponent<GUITexture>().texture = Picture<Texture2D>("Loading");
		FadeSystems pulse = picture.AddComponent<FadeSystems>();
		pulse.isGUI = true;
		pulse.speed = 1;
		Sounds();
		MainCamera(true);
	}

	static void Game()
	{
		// The two halves of the field cover x 0 to 400 and 400 to 800, with tops at 0.5. Bases,
		// buttons and the pause controls reach higher and win the raycast where they overlap.
		// Neither field is a trigger, so they get OnTriggerEnter only from trigger objects such as
		// bullets.
		Make("BlueField", 200, 0, 240, 400, 1, 480).AddComponent<Collider>().tag = "Finish";
		Make("RedField", 600, 0, 240, 400, 1, 480).AddComponent<Collider>().tag = "Player2";
		Base("BlueBase", "BlueSide", 60);
		Base("RedBase", "RedSide", 740);
		// Plain markers with only a position, handed to the spawner below.
		GameObject minCube = Make("minCube", 120, 6, 40), maxCube = Make("maxCube", 680, 6, 420);

		// Prefabs.
		GameObject death = Prefab("Death", 10);
		death.AddComponent<KillInTime>().time = 1;
		GameObject bullet = Prefab("Bullet", 4);
		// A trigger, so it reports overlaps with the non-trigger units and bases; each pair is
		// reported once, when the overlap begins, not on every frame.
		bullet.AddComponent<Collider>().isTrigger = true;
		bullet.AddComponent<Renderer>();
		bullet.AddComponent<BulletScript>().speed = 300;
		bullet.AddComponent<KillInTime>().time = 1;
		GameObject resource = Prefab("Resource", 10);
		resource.tag = "Resource";
		// Neither this object nor its child has a collider, so raycasts, triggers and
		// OverlapSphere all pass over it.
		resource.AddComponent<Resources>().startSize = 2;
		Child(resource, "VisualSphere");
		GameObject nuke = Prefab("Nuke", 200);
		nuke.AddComponent<Collider>().isTrigger = true;
		nuke.AddComponent<Renderer>();
		nuke.AddComponent<NukeMag>().MaxTime = 1.5f;
		Child(nuke, "VisualSphere");
		GameObject flag = Prefab("Flag", 120);
		flag.AddComponent<Collider>().isTrigger = true;
		flag.AddComponent<Renderer>();
		flag.AddComponent<FlagScript>().MaxTime = 1;
		Child(flag, "VisualSphere");

		GameObject camera = MainCamera(true);
		CameraSpawner spawner = camera.AddComponent<CameraSpawner>();
		spawner.minCube = minCube;
		spawner.maxCube = maxCube;
		spawner.thingsCost = true;
		spawner.pBlue = Unit("BlueUnit", Faction.Blue, Mood.Optimal, bullet, death);
		spawner.pBlueGather = Unit("BlueGatherer", Faction.Blue, Mood.Gatherer, bullet, death);
		spawner.pBlueKiller = Unit("BlueKiller", Faction.Blue, Mood.Murder, bullet, death);
		spawner.pRed = Unit("RedUnit", Faction.Red, Mood.Optimal, bullet, death);
		spawner.pRedGather = Unit("RedGatherer", Faction.Red, Mood.Gatherer, bullet, death);
		spawner.pRedKiller = Unit("RedKiller", Faction.Red, Mood.Murder, bullet, death);
		spawner.pRes = resource;
		spawner.pNuke = nuke;
		spawner.pMag = flag;

		// The mode buttons, along the top of each half.
		Buttons("Player1Buttons", 35, false, mode.Blue, mode.GatherBlue, mode.KillerBlue, mode.Res, mode.Nuke, mode.Mag);
		// Player 1's six buttons have centres from 35 to 335 and Player 2's from 465 to 765, each
		// 50 wide at z 440 to 470. The rows therefore span x 10 to 360 and 440 to 790, leaving
		// room for the Pause box at 380 to 420.
		Buttons("Player2Buttons", 465, true, mode.Red, mode.GatherRed, mode.KillerRed, mode.Res, mode.Nuke, mode.Mag);

		// The HUD.
		HudScript hud = Make("HUD", 0, 0, 0).AddComponent<HudScript>();
		hud.extraString = " / 500";
		hud.BlueR = Label("BlueResources", 100, 20);
		hud.BlueU = Label("BlueUnits", 100, 40);
		hud.BlueKills = Label("BlueKills", 100, 60);
		hud.RedR = Label("RedResources", 700, 20);
		hud.RedU = Label("RedUnits", 700, 40);
		hud.RedKills = Label("RedKills", 700, 60);
		hud.CurUnits = Label("Units", 400, 20);
		// Starts empty, so the host prints this label with no text.
		Label("GameOverObject", 400, 300).text = "";
		Sounds();
		Make("BackRoundMusic", 0, 0, 0).AddComponent<AudioSource>().clip = Picture<AudioClip>("Music");
		ResourceManager resources = Make("ResourceManager", 0, 0, 0).AddComponent<ResourceManager>();
		resources.pRes = resource;
		resources.maxResources = 4;

		// The pause control, and Resume and Quit above the field.
		GameObject resume = Make("Resume", 320, 3, 240, 120, 1, 60), quit = Make("Quit", 480, 3, 240, 120, 1, 60);
		// Resume spans x 260 to 380 and Quit x 420 to 540, both at z 210 to 270, with tops at 3.5.
		// While their colliders are enabled, they take clicks in those areas ahead of the fields.
		resume.AddComponent<ButtonsA>();
		quit.AddComponent<ButtonsA>().isMenu = true;
		GameObject pause = Make("Pause", 400, 2, 455, 40, 1, 30);
		// No texture at first, so the host shows this object as [] until something sets one.
		pause.AddComponent<GUITexture>();
		pause.AddComponent<PauseButton>();
		PauseSystem system = pause.AddComponent<PauseSystem>();
		system.PauseButton = Picture<Texture2D>("PauseButton");
		system.PauseTexture = Picture<Texture2D>("Paused");
		system.ResumeButton = resume.AddComponent<Collider>();
		system.QuitButton = quit.AddComponent<Collider>();
		pause.AddComponent<Collider>();
	}

	static void Base(string name, string side, float x)
	{
		// The box spans x ±20 around the given x and height 0 to 12, the tallest here, so a click
		// on a base always reaches the base. Its tag is the side name, and a bullet hits it only
		// if that tag is the bullet's target string.
		GameObject home = Make(name, x, 6, 240, 40, 12, 40);
		home.tag = side;
		home.AddComponent<Collider>();
		home.AddComponent<Renderer>();
		home.AddComponent<BaseScript>();
	}

	static GameObject Unit(string name, Faction side, Mood mood, GameObject bullet, GameObject death)
	{
		GameObject unit = Prefab(name, 10);
		unit.AddComponent<Collider>();
		unit.AddComponent<Renderer>();
		UnitBrain brain = unit.AddComponent<UnitBrain>();
		brain.currentSide = side;
		brain.UnitMood = mood;
		brain.speed = 100;
		brain.gatherRate = 10;
		brain.dmg = 25;
		brain.range = 60;
		brain.fireRate = 0.5f;
		// Bullet and Death point at prefabs outside the unit, so Instantiate leaves these fields
		// on the shared prefabs, and every clone spawns copies of the same ones.
		brain.bullet = bullet;
		brain.Death = death;
		return unit;
	}

	static void Buttons(string name, float x, bool isPlayer2, params mode[] modes)
	{
		GameObject parent = Make(name, 0, 0, 0);
		GameObject[] buttons = new GameObject[modes.Length];
		for (int i = 0; i < modes.Length; i++)
		{
			// Each button is named after its mode, as is its texture.
			buttons[i] = Make(modes[i].ToString(), x + 60 * i, 2, 455, 50, 1, 30);
			buttons[i].transform.SetParent(parent.transform);
			buttons[i].AddComponent<Collider>();
			buttons[i].AddComponent<Renderer>();
			ButtonScript button = buttons[i].AddComponent<ButtonScript>();
			button.CurMode = modes[i];
			button.isPlayer2 = isPlayer2;
			button.TextureOverRide = Picture<Texture2D>(modes[i].ToString());
		}
		parent.AddComponent<Selector>().buttonArray = buttons;
	}

	static TextMesh Label(string name, float x, float z)
	{
		GameObject label = Make(name, x, 1, z);
		label.AddComponent<Renderer>();
		return label.AddComponent<TextMesh>();
	}
}

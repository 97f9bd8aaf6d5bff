// The example's scenes, built in code from the game's own components and wired as the Inspector
// would, since no scene file is part of this project. Art and sound are blank placeholders with names.
// GUI elements stand at x and y from 0 to 1 on the screen; a higher z is in front.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Engine.Load runs the builder for a name after clearing the old scene's objects.
		// Player.Start loads "Loading" first.
		Engine.scenes["Loading"] = Loading;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["GunSelectAfterLevelComplete"] = AfterLevel;
		for (int theme = 1; theme <= 3; theme++)
		{
			// The loop variable is shared by all three lambdas, so each copies it. Without the
			// copy, every theme scene would be built with the value left after the loop, 4.
			int number = theme;
			Engine.scenes["Theme" + theme] = () => Theme(number);
		}
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		// The position is set after the parent, so x, y and z are offsets from the parent. With no
		// parent they place the object in the scene itself.
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GUITexture Picture(string name, Transform parent, float x, float y, float z = 1)
	{
		GUITexture picture = Make(name, parent, x, y, z).AddComponent<GUITexture>();
		// Each picture gets its own placeholder texture named after the element.
		picture.texture = new Texture { name = name };
		return picture;
	}

	static GUITexture Button(string name, Transform parent, float x, float y, float z = 1)
	{
		// A button is a picture plus a ClickEvent, whose click hands this object's name to
		// ClickEventManager.
		GUITexture button = Picture(name, parent, x, y, z);
		button.gameObject.AddComponent<ClickEvent>();
		return button;
	}

	static void SoundButton(Transform parent, float x, float y)
	{
		ClickEvent sound = Button("SOUND", parent, x, y).GetComponent<ClickEvent>();
		// ClickEvent.Start swaps the texture only when _onTexture is set, choosing between these
		// two by StaticVariables.soundOff.
		sound.gameObject.tag = "ClickEventPrefab";
		sound._onTexture = new Texture { name = "sound on" };
		sound._offTexture = new Texture { name = "sound off" };
	}

	static GUIText Label(string name, Transform parent, float x, float y)
	{
		return Make(name, parent, x, y).AddComponent<GUIText>();
	}

	static MoveUIBase Slide(GameObject o, float x, float y)
	{
		// MoveUIBase records its start in Awake, so the object's local position at waking is the
		// start and (x, y, 0) is the end.
		MoveUIBase move = o.AddComponent<MoveUIBase>();
		move._endPosition = new Vector3(x, y, 0);
		return move;
	}

	/// <summary>A page or panel placed off the screen by the offset, that slides onto it.</summary>
	static ButtonAnims Page(string name, Transform parent, float offsetX, float offsetY)
	{
		// With offsetY 2, a child at y 0.5 stands at 2.5, off the screen, and is back at 0.5 once
		// the page has slid to (0, 0).
		GameObject page = Make(name, parent, offsetX, offsetY);
		ButtonAnims anims = page.AddComponent<ButtonAnims>();
		anims._moveParts = new[] { Slide(page, 0, 0) };
		return anims;
	}

	static GameObject MainCamera(float height)
	{
		GameObject camera = Make("Main Camera", null, 0, height, 0);
		// The tag is what lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Sound()
	{
		GameObject o = Make("SoundManager");
		SoundManager sound = o.AddComponent<SoundManager>();
		// Music and conversation get separate sources, so the conversation can loop while music or
		// one-shot clips play.
		sound._music = o.AddComponent<AudioSource>();
		sound._conversation = o.AddComponent<AudioSource>();
		// Every AudioClip field gets a placeholder named from the field with its first character
		// and "Clip" removed. For example, _menuClip becomes "menu" and _playAreaClip becomes
		// "playArea".
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(sound, new AudioClip { name = f.Name.Substring(1).Replace("Clip", "") });
	}

	static void Loading()
	{
		GameObject o = Make("Loading");
		o.AddComponent<UnityAdsExample>();
		o.AddComponent<LoadingGame>()._loadingText = Label("LoadingText", null, 0.5f, 0.5f);
	}

	/// <summary>The gun shop's ten slots (guns 5 to 9 lie off the screen) and the fifteen level
	/// buttons with a lock in front of each, kept by the camera's GunsandLevelsUnlocker.</summary>
	static GunsandLevelsUnlocker Shop(GameObject camera, Transform gunPage, Transform levelPage)
	{
		GunsandLevelsUnlocker shop = camera.AddComponent<GunsandLevelsUnlocker>();
		// One cost per gun index; gun 0 costs nothing.
		shop._gunCosts = new[] { 0, 2000, 5000, 9000, 14000, 20000, 27000, 35000, 44000, 54000 };
		shop._gunLocks = new GameObject[10];
		shop._avialable = new GameObject[10];
		shop._equip = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Guns step 0.19 across the page: gun 4 lands at x 0.88 and gun 5 at 1.07, past the
			// edge.
			float x = 0.12f + 0.19f * i;
			shop._avialable[i] = Picture("Gun" + i, gunPage, x, 0.6f).gameObject;
			// The lock sits at z 2, in front of the gun picture at z 1, so a click at that spot
			// reaches the lock.
			shop._gunLocks[i] = Picture("GunLock" + i, gunPage, x, 0.6f, 2).gameObject;
			shop._equip[i] = Button("EQUIP" + i, gunPage, x, 0.3f).gameObject;
			// Gun 0 gets no BUY button.
			if (i > 0)
				Button("BUY" + i, gunPage, x, 0.45f);
		}
		shop._levelLocks = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			// Five buttons per row, rows 0.15 apart. For example, i = 7 gives x 0.2 + 0.15 * 2 =
			// 0.5 and y 0.7 - 0.15 * 1 = 0.55.
			float x = 0.2f + 0.15f * (i % 5), y = 0.7f - 0.15f * (i / 5);
			// Level buttons are named "1" to "15", while their locks are "Lock1" to "Lock15" at
			// the same spot with z 2.
			Button((i + 1).ToString(), levelPage, x, y);
			shop._levelLocks[i] = Picture("Lock" + (i + 1), levelPage, x, y, 2).gameObject;
		}
		Button("GUN SHOP", levelPage, 0.9f, 0.1f);
		return shop;
	}

	static void Menu()
	{
		// The camera carries the GunsandLevelsUnlocker that MainMenu.Start fetches through
		// Camera.main.
		GameObject camera = MainCamera(0);
		Sound();
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		menu._scoreVal = Label("Score", null, 0.9f, 0.95f);

		// Every menu page starts 2 above the screen; MainMenu.Start slides only the title page in.
		menu._titlePage = Page("TitlePage", null, 0, 2);
		Transform page = menu._titlePage.transform;
		Button("PLAY", page, 0.5f, 0.5f);
		Button("SETTINGS", page, 0.3f, 0.2f);
		Button("STORE", page, 0.5f, 0.2f);
		Button("MOREGAMES", page, 0.7f, 0.2f);
		menu._tilt = Button("TILT", page, 0.9f, 0.2f);
		menu._tiltOn = new Texture { name = "tilt on" };
		menu._tiltOff = new Texture { name = "tilt off" };

		menu._settingsPage = Page("SettingsPage", null, 0, 2);
		page = menu._settingsPage.transform;
		SoundButton(page, 0.5f, 0.5f);
		Button("PROMO CODE", page, 0.5f, 0.3f);
		Button("MOREGAMES", page, 0.7f, 0.2f);
		Button("SETTINGS_HOME", page, 0.1f, 0.9f);

		menu._storePage = Page("StorePage", null, 0, 2);
		Button("MOREGAMES", menu._storePage.transform, 0.7f, 0.2f);
		Button("STOREHOME", menu._storePage.transform, 0.1f, 0.9f);

		menu._themePage = Page("ThemePage", null, 0, 2);
		page = menu._themePage.transform;
		Button("THEME_BACK", page, 0.1f, 0.9f);
		Button("THEME_PRE", page, 0.2f, 0.5f);
		Button("THEME_NEXT", page, 0.8f, 0.5f);
		menu._themes = new GameObject[3];
		// All three theme buttons sit at the same spot; MainMenu keeps only one of them active.
		for (int theme = 1; theme <= 3; theme++)
			menu._themes[theme - 1] = Button("T " + theme, page, 0.5f, 0.5f).gameObject;

		menu._missionSelctPage = Page("LevelPage", null, 0, 2);
		Transform levelPage = menu._missionSelctPage.transform;
		Button("MISSIONS_BACK", levelPage, 0.1f, 0.9f);
		menu._gunshopPage = Page("GunShopPage", null, 0, 2);
		Transform gunPage = menu._gunshopPage.transform;
		Button("GUNS_BACK", gunPage, 0.1f, 0.9f);
		Button("GUNSHOPSETTINGS", gunPage, 0.3f, 0.1f);
		Button("STORE", gunPage, 0.5f, 0.1f);

		GunsandLevelsUnlocker shop = Shop(camera, gunPage, levelPage);
		// This button starts at y -0.2, below the screen, and its own slide lifts it to 0.3.
		shop.unlockSideDownLevels = Slide(Button("UnlockAllLevels", levelPage, 0.95f, -0.2f).gameObject, 0.95f, 0.3f);
		// An offsetX of -1 places the unlock-all panel to the left of its page until it slides in.
		shop.sideUnlockAlllevels = Page("UnlockAllLevelsPanel", levelPage, -1, 0);
		// A z of 5 puts the close button in front of anything at that spot on the page.
		Button("CLOSEALLLEVLSUNLOCK", shop.sideUnlockAlllevels.transform, 0.1f, 0.5f, 5);
		shop.unlockSideDownGun = Slide(Button("UnlockAllGuns", gunPage, 0.95f, -0.2f).gameObject, 0.95f, 0.2f);
		shop.sideUnlockAllGuns = Page("UnlockAllGunsPanel", gunPage, -1, 0);
		Button("CLOSEALLGUNSUNLOCK", shop.sideUnlockAllGuns.transform, 0.1f, 0.7f, 5);
	}

	static void AfterLevel()
	{
		GameObject camera = MainCamera(0);
		Sound();
		// The after-level scene has only the level and gun pages. Its unlock pop-ups are placed at
		// their final spots instead of sliding there.
		GunSelectionAfterLevelComplete after = Make("GunSelection").AddComponent<GunSelectionAfterLevelComplete>();
		after._scoreVal = Label("Score", null, 0.9f, 0.95f);
		after._missionSelctPage = Page("LevelPage", null, 0, 2);
		after._gunshopPage = Page("GunShopPage", null, 0, 2);
		after._missionPageParent = after._missionSelctPage.gameObject;
		after._gunShopPageParent = after._gunshopPage.gameObject;
		after.unlockAllLevelsSidedownPopUp = Button("UnlockAllLevels", after._missionPageParent.transform, 0.95f, 0.3f);
		after.unlockAllGunsSidedownPopUp = Button("UnlockAllGuns", after._gunShopPageParent.transform, 0.95f, 0.2f);
		// The shop on this camera gets the same slots, buttons and locks as in the menu.
		Shop(camera, after._gunShopPageParent.transform, after._missionPageParent.transform);
	}

	static void Theme(int theme)
	{
		// The level camera is raised 2 units and carries the view, zoom and shooting controls.
		MainCamera(2).AddComponent<CameraController>();
		Sound();
		GameObject o = Make("GameManager");
		o.AddComponent<GameConfigs>();
		GameManager game = o.AddComponent<GameManager>();
		game._gunReloadTimes = new[] { 2f, 1.5f, 1.2f, 0.8f, 0.5f };
		// The blood object is made and then taken out of the scene, so CameraController can
		// instantiate copies of it where a shot hits.
		game._bloodEffect = Engine.Prefab(Make("Blood"));
		game._primaryScope = new Texture { name = "scope" };
		game._secondaryScope = new Texture { name = "scope with marks" };

		// The scope is at z 0, behind every other GUI element at the same spot.
		game._scope = Picture("Scope", null, 0.5f, 0.5f, 0);
		game._zoomBtn = Button("ZOOM", null, 0.9f, 0.3f);
		game._shootBtn = Button("BULLET", null, 0.9f, 0.15f);
		game._pause = Button("PAUSE", null, 0.1f, 0.9f);
		game._wind = Label("Wind", null, 0.3f, 0.95f);
		game._dis = Label("Distance", null, 0.5f, 0.95f);

		game._missionInfo = Make("MissionInfo");
		Transform page = game._missionInfo.transform;
		game._LevelNo = Label("LevelNo", page, 0.5f, 0.85f);
		game._description = Label("Description", page, 0.5f, 0.7f);
		game._hint = Label("Hint", page, 0.5f, 0.55f);
		game._hintTexture = Picture("HintBoard", page, 0.5f, 0.55f, 0);
		Button("START", page, 0.5f, 0.3f);

		game._bg = Picture("Background", null, 0.5f, 0.5f, 3);
		game._helpBoad = Picture("HelpBoard", null, 0.5f, 0.6f, 4);
		// The background at z 3, help board at z 4 and HELPOK at z 5 cover the play screen. While
		// they show, a click on START at (0.5, 0.3), z 1, lands on HELPOK.
		game._helpOk = Button("HELPOK", null, 0.5f, 0.3f, 5);

		game._pauseScreen = Make("PauseScreen");
		page = game._pauseScreen.transform;
		Button("PAUSE", page, 0.5f, 0.6f);
		SoundButton(page, 0.5f, 0.45f);
		Button("RETRY", page, 0.4f, 0.3f);
		Button("HOME", page, 0.6f, 0.3f);

		game._levelWin = Page("WinScreen", null, 0, 2);
		page = game._levelWin.transform;
		game._missionReward = Label("Reward", page, 0.5f, 0.6f);
		Button("HOME", page, 0.3f, 0.3f);
		Button("RETRY", page, 0.5f, 0.3f);
		Button("N MISSION", page, 0.7f, 0.3f);

		game._levelFail = Page("FailScreen", null, 0, 2);
		// The fail screen starts inactive, while the win screen only starts off the screen.
		game._levelFail.gameObject.SetActive(false);
		page = game._levelFail.transform;
		game._levelFailText = Label("FailText", page, 0.5f, 0.6f);
		Button("HOME", page, 0.3f, 0.3f);
		Button("RETRY", page, 0.5f, 0.3f);

		game._ratePopUp = Page("RatePopUp", null, 0, 2);
		page = game._ratePopUp.transform;
		// A z of 6 puts the rate buttons in front of the other screens' buttons at the same spots.
		Button("RATE", page, 0.3f, 0.5f, 6);
		Button("LATER", page, 0.5f, 0.5f, 6);
		Button("RATECANCEL", page, 0.7f, 0.5f, 6);

		Make("EndPoint", null, -80, 0, 100);
		// A single model prefab is shared by all fifteen levels and every character in them.
		GameObject model = Model();
		LevelManager levels = Make("Levels").AddComponent<LevelManager>();
		levels._levels = new GameObject[15];
		for (int n = 1; n <= 15; n++)
			levels._levels[n - 1] = Level(theme, n, model);
	}

	/// <summary>The character model: an Animator, a collider at the body and ChracterElements with
	/// one accessory for each of its fields.</summary>
	static GameObject Model()
	{
		GameObject model = Make("Model");
		model.AddComponent<Animator>();
		// The body child stands 1 unit above the model's origin and holds the collider.
		Make("Body", model.transform, 0, 1, 0).AddComponent<Collider>();
		ChracterElements elements = model.AddComponent<ChracterElements>();
		// Each public field declared on ChracterElements gets a child named after it with a
		// Renderer; Player.Look lists the fields whose renderer is enabled.
		foreach (FieldInfo f in typeof(ChracterElements).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			GameObject part = Make(f.Name, model.transform);
			part.AddComponent<Renderer>();
			f.SetValue(elements, part);
		}
		return Engine.Prefab(model);
	}

	static CharacterController Character(string name, Transform parent, GameObject model, float x, float z)
	{
		// The end point is 15 units further along x at the same z.
		CharacterController character = Make(name, parent, x, 0, z).AddComponent<CharacterController>();
		character._characterPrefab = model;
		character._endPoint = Make(name + "End", parent, x + 15, 0, z).transform;
		return character;
	}

	/// <summary>Level n: 1 + n / 8 walking targets in hats, 20 apart; a man on the phone near the first
	/// and a woman talking further off; a hiding man on odd levels; a guard who fails the level if he
	/// finds out on levels 3, 8 and 13; a distance and wind hint on even levels.</summary>
	static GameObject Level(int theme, int n, GameObject model)
	{
		GameObject root = Make("Level" + n);
		// The level root is inactive, so none of its characters wake until it is activated.
		root.SetActive(false);
		LevelTextandtarget level = root.AddComponent<LevelTextandtarget>();
		// The guard appears on levels 3, 8 and 13.
		bool guard = n % 5 == 3;
		int targets = 1 + n / 8;
		// The guard counts as a target. For example, level 8 has 1 + 8 / 8 = 2 walkers plus the
		// guard, 3 in all.
		level._levelTargetCount = targets + (guard ? 1 : 0);
		level._levelDescriptionText = "Theme " + theme + "-Shoot the man in the hat" + (guard ? "-and his guard before he finds out" : "");
		if (n % 2 == 0)
		{
			// Level 6 gets "160m" with wind "2"; level 4 gets "140m" with empty wind.
			level._extraDis = (100 + 10 * n) + "m";
			level._extraWind = n % 4 == 0 ? "" : "2";
		}
		for (int i = 0; i < targets; i++)
		{
			// Target i walks from x 5 + 20 i at z 60, so level 8's second target starts at x 25.
			CharacterController target = Character("Target", root.transform, model, 5 + 20 * i, 60);
			target._animationToPlay.walk = true;
			target._characterWearing.hat = true;
			target._characterWearing.tie = true;
		}
		CharacterController man = Character("Man", root.transform, model, -3, 55);
		man._animationToPlay.idle = true;
		man._animationToPlay.talkingOnPhone = true;
		man._characterWearing.glasses = true;
		CharacterController woman = Character("Woman", root.transform, model, -25, 45);
		woman._animationToPlay.idle = true;
		woman._animationToPlay.girlTalking = true;
		woman._characterWearing.girlHair = true;
		woman._characterWearing.bag = true;
		if (n % 2 == 1)
		{
			// The hider sits at its cover's own spot, (-35, 0, 80) in the level.
			CharacterController hider = Character("Hider", Make("Cover", root.transform, -35, 0, 80).transform, model, 0, 0);
			hider._animationToPlay.idle = true;
			hider._animationToPlay.hide = true;
			hider._characterWearing.helmet = true;
		}
		if (guard)
		{
			// The guard shares the name "Target" with the walkers.
			CharacterController bodyguard = Character("Target", root.transform, model, -5, 65);
			bodyguard._animationToPlay.idle = true;
			bodyguard._animationToPlay.withGun = true;
			bodyguard._characterWearing._bigGun = true;
			bodyguard.levelFailifFind = true;
		}
		return root;
	}
}

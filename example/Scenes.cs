// The game's scenes, built in code with the objects and inspector values that their scripts read; art is left blank.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		SceneManager.builders["Menu"] = Menu;
		SceneManager.builders["TrainSelection"] = TrainSelection;
		SceneManager.builders["LevelSelection"] = LevelSelection;
		SceneManager.builders["Loading"] = Loading;
		for (int n = 1; n <= 10; n++)
		{
			int level = n;
			SceneManager.builders["Level" + n] = () => Level(level);
		}
	}

	static GameObject Obj(string name, params Type[] components) => new GameObject(name, components);

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject g = Obj(name, components);
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		return g;
	}

	static GameObject Off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static GameObject Shrunk(GameObject g)
	{
		g.transform.localScale = new Vector3(0, 0, 1);
		return g;
	}

	static Text Label(string name, string text = "")
	{
		Text label = Obj(name, typeof(Text)).GetComponent<Text>();
		label.text = text;
		return label;
	}

	static T Component<T>(string name) where T : Component => Obj(name, typeof(T)).GetComponent<T>();

	static AudioClip Clip(string name, float length = 0) => new AudioClip { name = name, length = length };

	static AudioSource Source(GameObject parent, string name)
	{
		return Child(parent, name, typeof(AudioSource)).GetComponent<AudioSource>();
	}

	// A private [SerializeField], set as Unity's loader sets it.
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	// The store page: its two purchase buttons, at scale 0.
	static GameObject Store(string name)
	{
		InAppManager store = Obj(name).AddComponent<InAppManager>();
		store.removeAds = Child(store.gameObject, name + "NoAds", typeof(Image), typeof(Button));
		store.unlockAll = Child(store.gameObject, name + "UnlockAll", typeof(Image), typeof(Button));
		return Shrunk(store.gameObject);
	}

	static void Menu()
	{
		Obj("GameManager", typeof(GameManager));
		SoundManager sound = Obj("SoundManager").AddComponent<SoundManager>();
		sound.BackGroundSource = Source(sound.gameObject, "Music");
		sound.effectSource = Source(sound.gameObject, "Effects");
		sound.timerSource = Source(sound.gameObject, "TimerSound");
		sound.machineGunSource = Source(sound.gameObject, "MachineGun");
		sound.machineGunSource.loop = true;
		sound.machineGunSource.clip = Clip("machineGun");
		sound.backGroundClips = new[] { Clip("menuMusic"), Clip("music1"), Clip("gunMoveMusic"), Clip("tankStopMusic"), Clip("garageMusic") };
		sound.blastClip = Clip("blast");
		sound.buttonClip = Clip("click");
		sound.airForceClip = Clip("airForce");
		sound.timerClip = Clip("timerTick", 1);
		sound.levelWinClip = Clip("levelWin");
		sound.levelFailedClip = Clip("levelFailed");
		sound.impactClip = Clip("impact");
		Obj("HitURL", typeof(HitURL));

		MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
		menu.menuUI = new GameObject[12];
		for (int i = 0; i < 11; i++) menu.menuUI[i] = Obj("MenuUI" + i);
		foreach (int i in new[] { 4, 5, 6, 7, 10 }) menu.menuUI[i].transform.localPosition = new Vector3(0, -1000, 0);
		menu.menuUI[9].AddComponent<Image>().color = new Color(0, 0, 0, 0);
		menu.menuUI[9].AddComponent<FadeEffectHandler>().enabled = false;
		menu.menuUI[11] = Store("MenuStore");
		menu.Settings = Shrunk(Obj("Settings"));
		menu.storeBtn = Obj("StoreButton");
		menu.NoConnection = Obj("NoConnection");
		menu.totalCoins = Label("MenuCoins");
		menu.promoText = Label("PromoText");

		// The intro: the tank's animation calls moveGun, then stopTankMovement; the gun's calls showMenu.
		GameObject tank = Obj("MenuTank", typeof(Animator));
		tank.GetComponent<Animator>().events = new[] { (2f, "moveGun"), (3f, "stopTankMovement") };
		MenuTankScript tankScript = tank.AddComponent<MenuTankScript>();
		tankScript.leftTrackMesh = Child(tank, "LeftTrack", typeof(Renderer));
		tankScript.rightTrackMesh = Child(tank, "RightTrack", typeof(Renderer));
		Child(tank, "Wheel1", typeof(MenutankWheelRotate));
		Child(tank, "Wheel2", typeof(MenutankWheelRotate));
		GameObject gun = Child(tank, "MenuGun", typeof(Animator));
		gun.GetComponent<Animator>().enabled = false;
		gun.GetComponent<Animator>().events = new[] { (1f, "showMenu") };
		MenuTankGunScript gunScript = gun.AddComponent<MenuTankGunScript>();
		gunScript.menuUiObj = menu.gameObject;
		gunScript.fireParticle = Off(Child(gun, "FireParticle", typeof(ParticleSystem)));
		tankScript.maniGun = gun;
		menu.tankObj = tank;
	}

	static void TrainSelection()
	{
		TrainSelectionHandler garage = Obj("TrainSelectionHandler").AddComponent<TrainSelectionHandler>();
		var trains = new SelectionTrainScript[6];
		int[] prices = { 0, 5000, 10000, 20000, 35000, 50000 };
		for (int i = 0; i < 6; i++)
		{
			garage.tanks[i] = Off(Obj("Tank" + i, typeof(SelectionTrainScript)));
			trains[i] = garage.tanks[i].GetComponent<SelectionTrainScript>();
			garage.tankDetails[i] = Off(Obj("Details" + i));
			garage.tankPrice[i] = Off(Label("Price" + i, prices[i].ToString()).gameObject);
		}
		Set(garage, "trainSelectRef", trains);
		Set(garage, "trainPrice", prices);
		Set(garage, "leftArrow", Component<Button>("leftArrow"));
		Set(garage, "rightArrow", Component<Button>("rightArrow"));
		Set(garage, "buyBtn", Component<Button>("buyBtn"));
		Set(garage, "playBtn", Component<Button>("playBtn"));
		Set(garage, "lockTexture", Component<Image>("LockImage"));
		Set(garage, "totalCoins", Label("GarageCoins"));
		Set(garage, "trainCost", Label("TrainCost"));
		garage.RewardPopUp = Off(Obj("RewardPopUp"));
		garage.NEC = Off(Obj("NEC"));
		garage.SharePopUp = Off(Obj("SharePopUp"));
		garage.RateUsPopUp = Off(Obj("RateUsPopUp"));
		garage.downloadOtherGamesPopUp = Off(Obj("DownloadOtherGamesPopUp"));
		garage.OfferButton = Obj("OfferButton");
		garage.otherGameAdvt = Obj("OtherGameAdvt");
		garage.youTubeBtn = Obj("YouTubeButton");
		garage.storeBtn = Obj("StoreButton");
		garage.storePage = Store("GarageStore");
		garage.crossImageSprite = Component<Image>("CrossImage");
		garage.RewardCoins = Label("RewardCoins");
		garage.particleEffect = Engine.Prefab("SwitchEffect", typeof(PPFXCountdownDestruct));
		garage.particleEffect.GetComponent<PPFXCountdownDestruct>().time = 1f;
	}

	static void LevelSelection()
	{
		LevelSelection levels = Obj("LevelSelection").AddComponent<LevelSelection>();
		levels.LevelButton = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			levels.LevelButton[i] = Obj("LevelButton" + (i + 1), typeof(Image), typeof(Button));
			Label("LevelText" + (i + 1), (i + 1).ToString()).transform.parent = levels.LevelButton[i].transform;
		}
		levels._sprites = new[] { new Sprite { name = "open" }, new Sprite { name = "locked" } };
		levels.StorePopUp = Store("LevelStore");
		levels.storeBtn = Obj("StoreButton");
		levels.totalCoins = Label("LevelCoins");
	}

	static void Loading()
	{
		Obj("LoadingPage", typeof(LoadingPage));
		Obj("Spinner", typeof(RectTransform), typeof(LoadingRotate));
		GameObject background = Obj("Background", typeof(GUITexture));
		background.GetComponent<GUITexture>().texture = new Texture { width = 1280, height = 800 };
		background.AddComponent<GUISizeHandler>();
	}

	static void Level(int n)
	{
		GameManger level = Obj("GameManger").AddComponent<GameManger>();
		level.tankPos = Obj("TankPos");
		level.tankList = new GameObject[6];
		GameObject jet = Engine.Prefab("Jet", typeof(jetPlane));
		for (int i = 0; i < 6; i++)
		{
			// The player's tank: a turret that turns, its gun, and the gun's camera.
			GameObject tank = Engine.Prefab("PlayerTank" + i);
			tank.tag = "Player";
			GameObject turret = Child(tank, "Turret", typeof(MainGunMovementScript));
			turret.transform.localPosition = new Vector3(0, 1, 0);
			GameObject gun = Child(turret, "Gun", typeof(RTCTankGunController));
			gun.GetComponent<RTCTankGunController>().jetPrefab = jet;
			turret.GetComponent<MainGunMovementScript>().rotateSpeed = 45;
			turret.GetComponent<MainGunMovementScript>().gunBarrelObj = gun;
			Child(gun, "GunCamera", typeof(Camera)).tag = "GunCamera";
			level.tankList[i] = tank;
		}
		GameObject cam = Obj("MainCamera", typeof(Camera), typeof(jetPlane), typeof(SmoothFollow));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 5, -10);
		cam.GetComponent<jetPlane>().isMainCamera = true;
		// The tank stands at tankPos.
		cam.GetComponent<SmoothFollow>().target = level.tankPos.transform;
		level.cam1 = cam;

		LC_Script complete = Off(Obj("LevelCompletePage")).AddComponent<LC_Script>();
		complete.lc_Coins = Counts(complete.gameObject, "LC_");
		level.levelCompletePage = complete.gameObject;
		LF_Script failed = Off(Obj("LevelFailedPage")).AddComponent<LF_Script>();
		failed.lf_Coins = Counts(failed.gameObject, "LF_");
		level.levelFailedPage = failed.gameObject;
		level.pausePage = Off(Obj("PausePage"));
		level.upgradeTankPopUp = Off(Obj("UpgradePopUp"));
		level.playerBulletHitEffectFadeIn = Off(Obj("HitFadeIn"));
		level.playerBulletHitEffectFadeOut = Off(Obj("HitFadeOut"));
		level.playerHealthBar = Obj("HealthBar", typeof(Image));
		level.timmerText = Label("Timer");
		level.airSupportTxt = Label("AirSupportText", "空中支援").gameObject;
		// The blast loops, so that jetPlane ends it; the missile hit ends after its particles.
		level.airForceBlastEffect = Effect("Blast", true);
		level.airForceBlastEffect.AddComponent<jetPlane>().isBlastEffect = true;
		level.missileHitEffect = Effect("MissileHit", false);

		// Three moving enemies and one standing, in a line ahead of the gun.
		var enemies = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			GameObject enemy = Obj(i < 3 ? "Enemy" + (i + 1) : "StandingEnemy", typeof(BoxCollider), i < 3 ? typeof(EnemyScript) : typeof(standingEnemyScript));
			enemy.tag = i < 3 ? "Enemy" : "StandingEnemy";
			enemy.transform.position = new Vector3(0, 1, 15 + 10 * i);
			enemy.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
			enemy.GetComponent<EnemyScript>().healthBar = Off(Child(enemy, enemy.name + "Bar", typeof(Image))).GetComponent<Image>();
			enemies.Add(enemy);
		}

		MiniMapHandler map = Obj("MiniMap").AddComponent<MiniMapHandler>();
		map.mg_MapBase = Obj("MapBase");
		map.mg_PlayerIndicator = Child(map.mg_MapBase, "PlayerMarker");
		map.mg_EnemyIndicator = Engine.Prefab("EnemyMarker");
		map._EnemyArray = enemies;

		Obj("Arrow", typeof(jetPlane)).GetComponent<jetPlane>().isArrow = true;
		Obj("Destination").transform.position = new Vector3(50, 0, 100);
		GameObject ground = Obj("Ground", typeof(BoxCollider));
		ground.tag = "plane";
		ground.GetComponent<BoxCollider>().size = new Vector3(200, 0.2f, 200);
		Obj("ClickMarker", typeof(PPFXClickMove));
		Obj("SmoothMarker", typeof(PPFXClickMoveSmooth));

		if (n != 1) return;
		TutorialScript tutorial = Obj("Tutorial").AddComponent<TutorialScript>();
		for (int i = 0; i < 10; i++)
		{
			tutorial.tutorialObjs[i] = Off(Obj("Hint" + i));
			tutorial.buttonObjs[i] = Shrunk(Obj("TutorialButton" + i));
		}
		tutorial.isStopTrigger = Off(Obj("StopTrigger"));
	}

	static GameObject Effect(string name, bool loop)
	{
		GameObject effect = Engine.Prefab(name, typeof(ParticleSystem), typeof(PPFXAutodestruct));
		ParticleSystem particles = effect.GetComponent<ParticleSystem>();
		particles.loop = loop;
		particles.duration = 1f;
		particles.startLifetime = 0.5f;
		return effect;
	}

	// A page's three count-up labels: kills, level coins, total coins.
	static Text[] Counts(GameObject page, string prefix)
	{
		var labels = new[] { Label(prefix + "Kills"), Label(prefix + "Coins"), Label(prefix + "Total") };
		foreach (Text label in labels) label.transform.parent = page.transform;
		return labels;
	}
}

using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of JOBS.md, in its order.
public class JobTests : GameTest
{
	[Fact]
	public void MenuIntro()
	{
		Start();
		Wait(3.2f);
		// After 3.2 seconds both track textures must have scrolled past 0.45 on x, one on its main
		// texture and one on its bump map, and a wheel must have turned.
		Assert.True(Get<Renderer>("LeftTrack").material.GetTextureOffset("_MainTex").x > 0.45f);
		Assert.True(Get<Renderer>("RightTrack").material.GetTextureOffset("_BumpMap").x > 0.45f);
		Assert.NotEqual(0f, Find("Wheel1").transform.localRotation.x);
		Assert.True(Active("FireParticle"));
		// The gun's animation is switched off by then, and the gun-move sound must come before the
		// tank-stop sound in the output.
		Assert.False(Get<Animator>("MenuGun").enabled);
		Assert.True(Output.IndexOf("plays gunMoveMusic") < Output.IndexOf("plays tankStopMusic"));
		Assert.Equal("tankStopMusic", Get<AudioSource>("Music").clip.name);
		// 0.3 seconds later the music has gone from the tank-stop clip on to the menu clip.
		Wait(0.3f);
		Assert.Equal("menuMusic", Get<AudioSource>("Music").clip.name);
		// By about 5 seconds in, the menu panels are at their rest positions and the fade on
		// MenuUI9 is enabled at full alpha.
		Wait(1.5f);
		Assert.Equal(-294.56f, Find("MenuUI4").transform.localPosition.y, 2);
		Assert.Equal(-260.6f, Find("MenuUI7").transform.localPosition.y, 2);
		Assert.Equal(250f, Find("MenuUI10").transform.localPosition.y, 2);
		Assert.True(Get<FadeEffectHandler>("MenuUI9").enabled);
		Assert.Equal(1f, Get<Image>("MenuUI9").color.a, 2);
	}

	[Fact]
	public void MenuButtons()
	{
		Start();
		// The intro is waited out before any button is pressed.
		Wait(5);
		// Settings opens by scaling up to 1 within 2.5 seconds with an impact sound; closing
		// scales it back to 0.
		Click("MenuManager", "OnClick", "Settings");
		Wait(2.5f);
		Assert.Equal(1f, Scale("Settings"), 2);
		Assert.Contains("plays impact", Output);
		Click("MenuManager", "OnClick", "CloseSettings");
		Wait(0.6f);
		Assert.Equal(0f, Scale("Settings"), 2);
		foreach (string promo in new[] { "ClosePromo", "ClickPromo" })
		{
			// For each promo button, MenuUI4 is first moved away so the check can see it slide
			// back to -294.56, and the menu music must start exactly once more.
			int music = Count("Music plays menuMusic");
			Find("MenuUI4").transform.localPosition = Vector3.zero;
			Click("MenuManager", "OnClick", promo);
			Wait(2);
			Assert.Equal(music + 1, Count("Music plays menuMusic"));
			Assert.Equal(-294.56f, Find("MenuUI4").transform.localPosition.y, 2);
		}
		// LikeUs and Promo each play one click sound.
		int clicks = Count("plays click");
		Click("MenuManager", "OnClick", "LikeUs");
		Click("MenuManager", "OnClick", "Promo");
		Assert.Equal(clicks + 2, Count("plays click"));
		// More is passed on to the Android object, which prints the call.
		Click("MenuManager", "More");
		Assert.Contains("Android: More", Output);
		// Play shows an ad and moves on to the garage scene within 0.1 seconds.
		Click("MenuManager", "OnClick", "Play");
		Wait(0.1f);
		Assert.Contains("Android: ShowAD", Output);
		Assert.Equal("TrainSelection", Scene);
	}

	[Fact]
	public void FirstStartIsCountedOnce()
	{
		// GameTest marks the user as already counted; resetting again here lets this start send
		// the first-start request.
		Engine.Reset();
		// A small HTTP proxy on a free loopback port. Each connection is read once and counted
		// when its request line asks for the stats address. It is answered with the two-byte body
		// ok.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int requests = 0;
		Task.Run(() =>
		{
			// This loop ends when listener.Stop in the finally block makes AcceptTcpClient throw,
			// which ends the task.
			while (true)
				using (TcpClient client = listener.AcceptTcpClient())
				using (NetworkStream stream = client.GetStream())
				{
					var buffer = new byte[4096];
					stream.Read(buffer, 0, buffer.Length);
					if (Encoding.ASCII.GetString(buffer).StartsWith("GET http://stats.example/")) Interlocked.Increment(ref requests);
					stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
				}
		});
		// Set before Start because WWW takes HttpClient.DefaultProxy when it is made; the old
		// value is put back in the finally block.
		IWebProxy saved = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try
		{
			Start();
			// Game time and real time both advance, for up to 500 rounds of 0.02 seconds and 10
			// ms, until the game logs its WWW line; the real sleep lets the request finish on the
			// network.
			for (int i = 0; i < 500 && !Output.Contains("WWW "); i++)
			{
				Wait(0.02f);
				Thread.Sleep(10);
			}
			Assert.Contains("WWW Ok!: ok", Output);
			// Going to the garage and back to the menu must not send a second request; the last
			// real sleep gives a stray one time to arrive before the count is read.
			Load("TrainSelection");
			Load("Menu");
			Wait(1);
			Thread.Sleep(200);
			Assert.Equal(1, requests);
		}
		finally
		{
			HttpClient.DefaultProxy = saved;
			listener.Stop();
		}
	}

	[Fact]
	public void GarageBrowsing()
	{
		Start("TrainSelection");
		Wait(0.2f);
		// Tank 0 is owned: it shows play and only the right arrow, with no price, buy button or
		// lock.
		Assert.True(Active("Tank0") && Active("Details0") && Active("playBtn") && Active("rightArrow"));
		Assert.False(Active("leftArrow") || Active("buyBtn") || Active("Price0") || Active("LockImage"));
		// The right arrow selects tank 1, which is for sale, so buy, price and lock show and play
		// hides.
		Garage("rightArrow");
		Assert.Equal(1, GameEnums.i_CurrentTrainSelected);
		Assert.True(Active("Tank1") && Active("Details1") && Active("buyBtn") && Active("Price1") && Active("LockImage") && Active("leftArrow"));
		Assert.False(Active("Tank0") || Active("Details0") || Active("playBtn"));
		// The coin label takes up a changed total within one 0.02-second frame.
		GameManager.instance.totalCoins = 777;
		Wait(0.02f);
		Assert.Equal("777", Get<Text>("GarageCoins").text);
	}

	[Fact]
	public void BuyingATank()
	{
		PlayerPrefs.SetInt(GameEnums.TotalCoins, 6000);
		Start("TrainSelection");
		Garage("rightArrow");
		// Buying tank 1 takes 5000 coins: 6000 - 5000 = 1000, both in GameManager and in the pref,
		// and TRAINS[1] becomes "1".
		Garage("buyBtn");
		Assert.Equal(1000, GameManager.instance.totalCoins);
		Assert.Equal(1000, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Assert.Equal("1", GameManager.instance.TRAINS[1]);
		Assert.True(Active("playBtn"));
		Assert.False(Active("buyBtn") || Active("Price1") || Active("NEC"));
		// Owned at the next start too.
		Engine.Reset();
		// The TRAIN1 pref alone makes GameManager load tank 1 as owned in a new world.
		PlayerPrefs.SetString("TRAIN1", "1");
		Start();
		Assert.Equal("1", GameManager.instance.TRAINS[1]);
	}

	[Fact]
	public void GarageOffersAndPopups()
	{
		Start("TrainSelection");
		// Two clicks on the other-game link leave 5000 coins and hide its advert.
		Click("TrainSelectionHandler", "requestOtherGameLink");
		Click("TrainSelectionHandler", "requestOtherGameLink");
		Assert.Equal(5000, GameManager.instance.totalCoins);
		Assert.False(Active("OtherGameAdvt"));
		// From there each reward adds its own amount: YouTube 8000 - 5000 = 3000, the download
		// popup 10500 - 8000 = 2500, and the later share 12500 - 10500 = 2000.
		Click("TrainSelectionHandler", "goToYouTubeChannel");
		Assert.Equal(8000, GameManager.instance.totalCoins);
		Assert.Contains("OpenURL: https://www.youtube.com/", Output);
		Assert.False(Active("YouTubeButton"));
		Find("DownloadOtherGamesPopUp").SetActive(true);
		Garage("DownloadOtherGames");
		Assert.Equal(10500, GameManager.instance.totalCoins);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", Output);
		Assert.False(Active("DownloadOtherGamesPopUp"));
		// BTN_Offer opens the rate popup until RateDone is set, then the share popup.
		Garage("BTN_Offer");
		Assert.True(Active("RateUsPopUp"));
		Garage("RateUs");
		Assert.Equal(1, PlayerPrefs.GetInt("RateDone"));
		Assert.False(Active("RateUsPopUp"));
		Garage("BTN_Offer");
		Assert.True(Active("SharePopUp"));
		// From the second visit, the rate prompt path plays its click until shared.
		int clicks = Count("plays click");
		Load("TrainSelection");
		Assert.Equal(clicks + 1, Count("plays click"));
		Garage("ShareFB");
		Assert.Equal(12500, GameManager.instance.totalCoins);
		Assert.Equal(1, PlayerPrefs.GetInt("ShareDone"));
		clicks = Count("plays click");
		Load("TrainSelection");
		Assert.Equal(clicks, Count("plays click"));
		// Both the close and the watch buttons hide the reward popup.
		foreach (string close in new[] { "RewardClose", "RewardWatch" })
		{
			Garage("BTN_FreeCoins");
			Assert.True(Active("RewardPopUp"));
			Garage(close);
			Assert.False(Active("RewardPopUp"));
		}
		// With all three popups shown, CloseRate and CloseShare each hide both the rate and share
		// popups, and CloseDownloadPopUp hides the download popup.
		foreach (string close in new[] { "CloseRate", "CloseShare", "CloseDownloadPopUp" })
		{
			Find("RateUsPopUp").SetActive(true);
			Find("SharePopUp").SetActive(true);
			Find("DownloadOtherGamesPopUp").SetActive(true);
			Garage(close);
			Assert.False(close == "CloseDownloadPopUp" ? Active("DownloadOtherGamesPopUp") : Active("RateUsPopUp") || Active("SharePopUp"));
		}
	}

	[Fact]
	public void GarageNavigation()
	{
		Start("TrainSelection");
		Click("TrainSelectionHandler", "showStore");
		Wait(2.5f);
		Assert.Equal(1f, Scale("GarageStore"), 2);
		// The coin-plus button leads to the menu with the menu store at full scale. The back
		// button reaches the menu with that store closed. Each 3.5-second wait covers the scene
		// change and the scaling.
		Garage("TEX_COINS_PLUS", 3.5f);
		Assert.Equal("Menu", Scene);
		Assert.Equal(1f, Scale("MenuStore"), 2);
		Load("TrainSelection");
		Garage("BTN_BACK", 3.5f);
		Assert.Equal("Menu", Scene);
		Assert.Equal(0f, Scale("MenuStore"), 2);
		Load("TrainSelection");
		// Play shows an ad and goes through Loading, which moves on to level selection after about
		// a second.
		Garage("playBtn");
		Assert.Contains("Android: ShowAD", Output);
		Assert.Equal("Loading", Scene);
		Wait(1.1f);
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void Store()
	{
		Start();
		// Both store buttons start enabled in the menu.
		Assert.True(Get<Button>("MenuStoreNoAds").enabled && Get<Button>("MenuStoreUnlockAll").enabled);
		InAppManager store = Get<InAppManager>("MenuStore");
		// The purchase handlers are called directly: no-ads sets NoAdsDone, and unlock-all opens
		// 11 levels and every tank.
		store.OnNoadsPurchase();
		store.OnUnlockAllPurchase();
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.NoAdsDone));
		Assert.Equal(11, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
		Assert.All(GameManager.instance.TRAINS, owned => Assert.Equal("1", owned));
		Load("LevelSelection");
		// Once bought, the level-selection store greys both buttons to a red of 0.5 and disables
		// them.
		foreach (string item in new[] { "LevelStoreNoAds", "LevelStoreUnlockAll" })
		{
			Assert.Equal(0.5f, Get<Image>(item).color.r);
			Assert.False(Get<Button>(item).enabled);
		}
		// The store is opened by hand so that OnClose can be seen to shrink it to 0 at once, with
		// no wait.
		Find("LevelStore").transform.localScale = Vector3.one;
		Click("LevelStore", "OnClose");
		Assert.Equal(0f, Scale("LevelStore"));
	}

	[Fact]
	public void LevelSelection()
	{
		PlayerPrefs.SetInt(GameEnums.TotalCoins, 100001);
		Start("LevelSelection");
		// A first visit has one unlocked level: button 1 is open with its number showing, and
		// button 2 is locked with its number hidden.
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
		Assert.Equal("open", Get<Image>("LevelButton1").sprite.name);
		Assert.True(Get<Text>("LevelText1").enabled);
		Assert.Equal("locked", Get<Image>("LevelButton2").sprite.name);
		Assert.False(Get<Text>("LevelText2").enabled);
		Assert.Equal("100001", Get<Text>("LevelCoins").text);
		// On the first visit the store is still closed after 4.5 seconds.
		Wait(4.5f);
		Assert.Equal(0f, Scale("LevelStore"));
		// Unlocking all costs 100000: 100001 - 100000 leaves 1 coin, and 11 levels open, up to
		// button 10.
		Click("LevelSelection", "UnlockALLLevels");
		Assert.Equal(11, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
		Assert.Equal(1, GameManager.instance.totalCoins);
		Assert.Equal("open", Get<Image>("LevelButton10").sprite.name);
		// Back goes through Loading to the garage.
		Click("LevelSelection", "OnBackClick");
		Wait(0.02f);
		Assert.Equal("Loading", Scene);
		Wait(1.1f);
		Assert.Equal("TrainSelection", Scene);
		// The second visit shows the store.
		Load("LevelSelection");
		Wait(4.5f);
		Assert.Equal(1f, Scale("LevelStore"), 2);
		// Choosing level 4 sets iCurrentLevel before Loading passes on to Level4.
		Click("LevelSelection", "OnLevelClick", 4);
		Wait(0.02f);
		Assert.Equal("Loading", Scene);
		Assert.Equal(4, GameEnums.iCurrentLevel);
		Wait(1.1f);
		Assert.Equal("Level4", Scene);
	}

	[Fact]
	public void LoadingScreen()
	{
		Start("Loading");
		// The spinner's z angle falls by 100 degrees a second.
		float z = Find("Spinner").transform.localEulerAngles.z;
		Wait(1);
		Assert.Equal(z - 100, Find("Spinner").transform.localEulerAngles.z, 1);
		Rect inset = Get<GUITexture>("Background").pixelInset;
		Assert.Equal((1920f, 1080f), (inset.width, inset.height));
		// With sSceneToBeLoaded empty, as GameTest leaves it, Loading stays put after 3 seconds;
		// once a scene is named, a new Loading moves on to it after 1.1 seconds.
		Wait(2);
		Assert.Equal("Loading", Scene);
		GameEnums.sSceneToBeLoaded = "LevelSelection";
		Load("Loading");
		Wait(1.1f);
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void LevelStartAndTimer()
	{
		Level(2, tank: 3);
		Wait(1);
		// Tank 3 spawns as a clone of the PlayerTank3 prefab tagged Player, and GameManger holds
		// that same object. One second into level 2, the timer shows 02 : 29.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal("PlayerTank3(Clone)", player.name);
		Assert.Same(player, GameManger.instance.playerObj);
		Assert.Equal("时间 - 02 : 29", Get<Text>("Timer").text);
	}

	[Fact]
	public void TankControls()
	{
		Level(2);
		// Enemy1 starts at 100, as the 0.9 bar at 90 health in EnemiesTakeHitsAndDie shows, and
		// the main gun takes 50 of it.
		Click("GameManger", "gunFire");
		Assert.Equal(50f, Enemy("Enemy1").health);
		// Holding the machine gun for 0.25 seconds takes another 30, down to 20. Letting go stops
		// its sound and, as the 0.5-second wait shows, its damage.
		Click("GameManger", "smallGunFireDown");
		Wait(0.25f);
		Click("GameManger", "smallGunFireUp");
		Assert.Equal(20f, Enemy("Enemy1").health);
		Assert.Contains("Audio: MachineGun plays machineGun", Output);
		Assert.False(Get<AudioSource>("MachineGun").isPlaying);
		Wait(0.5f);
		Assert.Equal(20f, Enemy("Enemy1").health);
		// Zoom toggles between the gun camera and the main camera.
		Click("GameManger", "camZoomStatus");
		Assert.True(Active("GunCamera") && !Active("MainCamera"));
		Click("GameManger", "camZoomStatus");
		Assert.True(!Active("GunCamera") && Active("MainCamera"));
		// Turning left for a second and stopping leaves the turret at 315. Two seconds of turning
		// right take it 90 degrees on, past 360, to 45.
		Click("GameManger", "requestToTurnGunLeft");
		Wait(1);
		Click("GameManger", "requestToTurnGunStop");
		Wait(0.5f);
		Assert.Equal(315f, Find("Turret").transform.eulerAngles.y, 0);
		Click("GameManger", "requestToTurnGunRight");
		Wait(2);
		Assert.Equal(45f, Find("Turret").transform.eulerAngles.y, 0);
		// A shot with the turret at 45 takes nothing more from Enemy1.
		Click("GameManger", "gunFire");
		Assert.Equal(20f, Enemy("Enemy1").health);
	}

	[Fact]
	public void AirStrike()
	{
		Level(2);
		// Two main-gun shots of 50 each kill Enemy1 within 0.1 seconds.
		Click("GameManger", "gunFire");
		Click("GameManger", "gunFire");
		Wait(0.1f);
		Assert.Null(Find("Enemy1"));
		// The strike hides its text and spawns a jet. Within 5 seconds it plays its sound and
		// three blasts, which kill the other three enemies for four kills in all.
		Click("GameManger", "callAirForce");
		Assert.False(Active("AirSupportText"));
		Assert.NotNull(Find("Jet(Clone)"));
		Wait(5);
		Assert.Contains("Effects plays airForce", Output);
		Assert.Equal(3, Count("Effects plays blast"));
		Assert.Null(Find("Enemy2") ?? Find("Enemy3") ?? Find("StandingEnemy"));
		Assert.Equal(4, GameManger.instance.enemiesKilledInCurrentLevel);
	}

	[Fact]
	public void EnemiesTakeHitsAndDie()
	{
		Level(2);
		EnemyScript enemy = Enemy("Enemy1");
		// A bullet takes 10 of 100 and shows the bar at 90 / 100 = 0.9. It also records Enemy1 as
		// the tutorial's target.
		enemy.enemyHelathBar("bullet");
		Assert.Equal(90f, enemy.health);
		Assert.True(Active("Enemy1Bar"));
		Assert.Equal(0.9f, Get<Image>("Enemy1Bar").fillAmount, 3);
		Assert.Equal("Enemy1", TutorialScript.enemyName);
		// A missile and two air strikes finish it. The kill clears the target, counts once and
		// pays 50 coins, seen in the level, in GameManager and in the pref.
		enemy.enemyHelathBar("missile");
		enemy.enemyHelathBar("airForce");
		enemy.enemyHelathBar("airForce");
		Assert.Equal(string.Empty, TutorialScript.enemyName);
		Assert.Equal(1, GameManger.instance.enemiesKilledInCurrentLevel);
		Assert.Equal(50, GameManger.instance.coinsInCurrentLevel);
		Assert.Equal(50, GameManager.instance.totalCoins);
		Assert.Equal(50, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		// One air strike kills the standing enemy, and its object is gone after a frame.
		Get<standingEnemyScript>("StandingEnemy").enemyHelathBar("airForce");
		Wait(0.02f);
		Assert.Null(Find("Enemy1") ?? Find("StandingEnemy"));
		Assert.Equal(2, GameManger.instance.enemiesKilledInCurrentLevel);
	}

	[Fact]
	public void PlayerHit()
	{
		Level(2);
		Wait(0.1f);
		// A hit spawns the missile effect, pauses the camera follow and shows the fade-in. The
		// next frame moves the camera off (0, 5, -10).
		Click("GameManger", "showPlayerHitEffect");
		Assert.NotNull(Find("MissileHit(Clone)"));
		Assert.False(Get<SmoothFollow>("MainCamera").enabled);
		Assert.True(Active("HitFadeIn"));
		Wait(0.02f);
		Assert.NotEqual(new Vector3(0, 5, -10), Find("MainCamera").transform.position);
		// After 0.8 seconds the follow is back and the camera is at (0, 5, -10) again. The fade-in
		// has given way to the fade-out, which is gone 0.8 seconds later.
		Wait(0.8f);
		Assert.True(Get<SmoothFollow>("MainCamera").enabled);
		Assert.Equal(new Vector3(0, 5, -10), Find("MainCamera").transform.position);
		Assert.True(!Active("HitFadeIn") && Active("HitFadeOut"));
		Wait(0.8f);
		Assert.False(Active("HitFadeOut"));
	}

	[Fact]
	public void LevelEndAndPages()
	{
		PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 2);
		Level(2);
		Enemy("Enemy1").enemyHelathBar("airForce");
		Click("GameManger", "showPausePage");
		Assert.True(Active("PausePage"));
		Click("GameManger", "resumeLevel");
		Assert.False(Active("PausePage"));
		// Resumed: the timer runs on.
		Wait(1);
		Assert.Equal("时间 - 02 : 29", Get<Text>("Timer").text);
		// Winning level 2 with two levels unlocked unlocks the third, plays the win music and
		// shows the complete page; the ad count is 2 by then.
		Click("GameManger", "showLevelWinPopUp");
		Assert.Equal(2, Count("Android: ShowAD"));
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
		Assert.Equal("levelWin", Get<AudioSource>("Music").clip.name);
		Assert.True(Active("LevelCompletePage"));
		Wait(6);
		// After 6 seconds the complete page shows the one kill and its 50 coins.
		Assert.Equal("击败敌人 : 1", Get<Text>("LC_Kills").text);
		Assert.Equal("金币 : 50", Get<Text>("LC_Coins").text);
		Assert.Equal("总金币 : 50", Get<Text>("LC_Total").text);
		// Ads at most once a minute.
		float shown = GameManger.currentTime;
		// GameTest sets currentTime to -60, and it is positive once an ad has been shown; a second
		// ShowAds within the minute leaves it unchanged.
		Assert.True(shown > 0);
		GameManger.instance.ShowAds();
		Assert.Equal(shown, GameManger.currentTime);
		// After the win, restarting loads Level3. From Level3, the next-level and home buttons
		// both lead to the garage.
		Click("GameManger", "restartLevel");
		Wait(0.02f);
		Assert.Equal("Level3", Scene);
		foreach (string page in new[] { "startNextLevel", "homePage" })
		{
			Load("Level3");
			Click("GameManger", page);
			Wait(0.02f);
			Assert.Equal("TrainSelection", Scene);
		}
	}

	[Fact]
	public void Minimap()
	{
		Level(2);
		// With the player turned to 90 degrees, its marker's z angle reads 280.
		GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
		Wait(0.02f);
		Assert.Equal(280f, Find("PlayerMarker").transform.localEulerAngles.z, 1);
		GameObject[] markers = Engine.Scene.Where(g => g.name == "EnemyMarker(Clone)").ToArray();
		// Four enemy markers exist: the first at (0, 0.75, -0.5), the rest at (10000, 100000, 1).
		Assert.Equal(4, markers.Length);
		Assert.Equal(new Vector3(0, 0.75f, -0.5f), markers[0].transform.localPosition);
		Assert.All(markers.Skip(1), m => Assert.Equal(new Vector3(10000, 100000, 1), m.transform.localPosition));
		// After Enemy2 moves to (10, 1, 0) and Enemy1 dies, the first marker moves to (0.5, 0,
		// -0.5) and the second stays at (10000, 100000, 1).
		Find("Enemy2").transform.position = new Vector3(10, 1, 0);
		Enemy("Enemy1").enemyHelathBar("airForce");
		Wait(0.04f);
		Assert.Equal(new Vector3(0.5f, 0, -0.5f), markers[0].transform.localPosition);
		Assert.Equal(new Vector3(10000, 100000, 1), markers[1].transform.localPosition);
	}

	[Fact]
	public void Tutorial()
	{
		Level(1);
		// Level 1 runs the tutorial: after 2.5 seconds the first hint and its button are up and
		// the tutorial is not finished.
		Wait(2.5f);
		Assert.Equal(1f, Scale("TutorialButton2"), 2);
		Assert.True(Active("Hint1"));
		Assert.False(GameManger.instance.isTutorialFinish);
		// Three enemies left: the missile hint.
		Click("GameManger", "gunFire");
		Wait(0.1f);
		Assert.True(Active("Hint2") && !Active("Hint1"));
		Assert.Equal(1f, Scale("TutorialButton4"));
		Click("GameManger", "gunFire");
		Click("Tutorial", "hideMissileText");
		Assert.False(Active("Hint2"));
		// Two left: the bullet hint.
		Wait(0.1f);
		Click("GameManger", "gunFire");
		Wait(0.1f);
		Assert.True(Active("Hint3"));
		Assert.Equal(1f, Scale("TutorialButton6"));
		Click("GameManger", "gunFire");
		Wait(0.1f);
		Click("GameManger", "gunFire");
		Click("Tutorial", "hideBulletText");
		Assert.False(Active("Hint3"));
		Wait(0.1f);
		// Hint0 stays hidden while an enemy is still alive.
		Assert.False(Active("Hint0"));
		// None left: the next hint and buttons.
		Click("GameManger", "gunFire");
		Wait(0.1f);
		Assert.True(Active("Hint0"));
		Assert.Equal(1f, Scale("TutorialButton0"));
		// The joystick button finishes the tutorial and shows the stop trigger and Hint5; the
		// timer then runs as in any level.
		Click("Tutorial", "joyStickBtn");
		Assert.True(Active("StopTrigger") && Active("Hint5") && !Active("Hint0"));
		Assert.True(GameManger.instance.isTutorialFinish);
		Wait(1);
		Assert.Equal("时间 - 02 : 29", Get<Text>("Timer").text);
	}

	[Fact]
	public void Effects()
	{
		Level(2);
		Wait(0.02f);
		Assert.Equal(26.57f, Find("Arrow").transform.eulerAngles.y, 2);
		// The jet, blast and missile-hit prefabs are spawned at the origin to time them. The jet
		// is 40 along z after a second and gone by about 10.15 seconds. The missile hit goes
		// between 1.45 and 1.55 seconds, and the blast is gone by 2.05.
		UnityEngine.Object.Instantiate(RTCTankGunController.instance.jetPrefab, Vector3.zero, Quaternion.identity);
		UnityEngine.Object.Instantiate(GameManger.instance.airForceBlastEffect, Vector3.zero, Quaternion.identity);
		UnityEngine.Object.Instantiate(GameManger.instance.missileHitEffect, Vector3.zero, Quaternion.identity);
		Wait(1);
		Assert.Equal(40f, Find("Jet(Clone)").transform.position.z, 0);
		Wait(0.45f);
		Assert.NotNull(Find("MissileHit(Clone)"));
		Wait(0.1f);
		Assert.Null(Find("MissileHit(Clone)"));
		Assert.NotNull(Find("Blast(Clone)"));
		Wait(0.5f);
		Assert.Null(Find("Blast(Clone)"));
		Wait(8.1f);
		Assert.Null(Find("Jet(Clone)"));
		// The garage spawns a switch effect on load, and it is gone within a second.
		Load("TrainSelection");
		Assert.NotNull(Find("SwitchEffect(Clone)"));
		Wait(1);
		Assert.Null(Find("SwitchEffect(Clone)"));
	}

	[Fact]
	public void EffectsMoveToAClick()
	{
		Level(2);
		Wait(0.1f);
		// Clicks at screen point (960, 300). After 3 seconds the click marker sits at y 0.1 with z
		// below -1, and the smooth marker is within 2 units of that spot at ground level.
		Program.Run("mouse 960 300");
		Wait(3);
		Vector3 target = Find("ClickMarker").transform.position;
		Assert.Equal(0.1f, target.y, 3);
		Assert.True(target.z < -1);
		Vector3 smooth = Find("SmoothMarker").transform.position;
		Assert.True(smooth.z < -1 && Vector3.Distance(smooth, new Vector3(target.x, 0, target.z)) <= 2);
	}
}

/*
 * Drives the example's scene under xUnit as the example does, one fresh scene per test. The
 * constructor resets the static engine, message table, saved prefs and game state, sends console
 * output to a buffer, builds the scene and runs one frame so Start has run. Tests then send
 * messages, broadcast events or press Escape and check the active panels, GameData, the clock and
 * the printed lines. All this state is static, so the assembly runs its tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene afresh and drives it as the example does.
public class SceneTests
{
	/// <summary>
	/// Everything printed since the constructor; tests search it or clear it.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly GameObject ui;

	public SceneTests()
	{
		// Static state outlives a test; Reset also restores timeScale 1 and running, which the
		// pause and Escape tests change.
		Engine.Reset();
		MessengerInternal.eventTable.Clear();
		// With no prefs file every saved key reads 0, so map flags and bullet counts start unset.
		PlayerPrefs.DeleteAll();
		GameData.gameState = GameState.GAMEMENU;
		GameData.curMap = 0;
		GameData.isSound = true;
		// Redirected before Build so the printing listeners write into the buffer.
		Console.SetOut(output);
		Scene.Build();
		// After this frame Time.time is 0.02, which the reload timings count from.
		Engine.Frame();
		ui = GameObject.Find("UI");
	}

	string Active()
	{
		return string.Join(" ", Scene.panels.Where(p => p.activeSelf).Select(p => p.name));
	}

	void Escape()
	{
		// The key stays down only for the frame below, which clears Input.down.
		Input.down.Add(KeyCode.Escape);
		Engine.Frame();
	}

	[Fact]
	public void MenuShowsAloneThenOpensMapOrStoreAndComesBack()
	{
		Assert.Equal("MenuPanel", Active());
		ui.SendMessage("MenuBtnResponse", "PlayBtn");
		Assert.Equal("MapPanel", Active());
		Assert.Equal(GameState.GAMESELECTMAP, GameData.gameState);
		Messenger.Broadcast("ShowMenu");
		ui.SendMessage("MenuBtnResponse", "ShopBtn");
		Assert.Contains("ShowStore GAMESHOP", output.ToString());
		Messenger.Broadcast("ShowMenu");
		Assert.Equal(GameState.GAMEMENU, GameData.gameState);
		Assert.StartsWith("MenuPanel", Active());
	}

	[Fact]
	public void EscapeQuitsOnMenuGoesBackInStoreAndIsIgnoredInPause()
	{
		GameData.gameState = GameState.GAMESTORE;
		Escape();
		Assert.Contains("ResponseStoreBtn BackBtn", output.ToString());
		GameData.gameState = GameState.GAMEPAUSE;
		output.GetStringBuilder().Clear();
		// In pause Escape prints nothing at all.
		Escape();
		Assert.Equal("", output.ToString());
		GameData.gameState = GameState.GAMEMENU;
		Escape();
		Assert.Contains("Application.Quit", output.ToString());
		Assert.False(Engine.running);
	}

	[Fact]
	public void MapChoiceSetsBothIdsAndALockedMapOnlyAsksForAnAd()
	{
		ui.SendMessage("MenuBtnResponse", "PlayBtn");
		ui.SendMessage("ResponseMapBtn", "SMap4");
		// SMap4 is locked while MapUnlocked3 is unset: it only asks for ad 4, keeping map 0 and
		// the map panel.
		Assert.Contains("ShowRewardAd 4", output.ToString());
		Assert.Equal(0, GameData.curMap);
		Assert.Equal("MapPanel", Active());
		ui.SendMessage("ResponseMapBtn", "SMap1");
		// SMap1 yields map 1 with fix id 2, and SMap4, once MapUnlocked3 is 1, yields map 4 with
		// fix id 1.
		Assert.Equal((1, 2), (GameData.curMap, GameData.CurMapFixId));
		Assert.Equal("", Active());
		Assert.Contains("ShowStore GAMEMAP", output.ToString());
		PlayerPrefs.SetInt("MapUnlocked3", 1);
		ui.SendMessage("ResponseMapBtn", "SMap4");
		Assert.Equal((4, 1), (GameData.curMap, GameData.CurMapFixId));
	}

	[Fact]
	public void MoreOpensTheExitPanelWithoutItsQuitPart()
	{
		ui.SendMessage("MenuBtnResponse", "MoreBtn");
		Assert.Equal("MenuPanel ExitPanel", Active());
		ui.SendMessage("ShowExitDeleay");
		Assert.Equal("MenuPanel ExitPanel QuitPart", Active());
		ui.SendMessage("ShowExit", new object[] { false, false });
		Assert.Equal("MenuPanel", Active());
	}

	[Fact]
	public void PauseStopsTimeAndMenuClearsTheGangsters()
	{
		GameData.gameState = GameState.GAMEPLAY;
		ui.SendMessage("ShowPauseNew", true);
		Assert.Equal((0f, GameState.GAMEPAUSE), (Time.timeScale, GameData.gameState));
		ui.SendMessage("ResponsePauseNewBtn", "Resume");
		Assert.Equal((1f, GameState.GAMEPLAY), (Time.timeScale, GameData.gameState));
		GameData.gunBullets[1] = 30;
		ui.SendMessage("ShowPauseNew", true);
		ui.SendMessage("ResponsePauseNewBtn", "Menu");
		// Destroy takes effect at the end of a frame, so the gangsters are still found until this
		// one runs.
		Engine.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Gangsters"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("GangstersDeath"));
		Assert.Equal(30, PlayerPrefs.GetInt("GunBullets1"));
		Assert.Contains("ShowPlay False", output.ToString());
		Assert.Equal((1f, GameState.GAMESELECTMAP), (Time.timeScale, GameData.gameState));
		Assert.Contains("MapPanel", Active());
	}

	[Fact]
	public void DownloadButtonReachesTheActivityWithItsPackage()
	{
		ui.SendMessage("MenuBtnResponse", "SniperTpBtn");
		Assert.Contains("currentActivity.OpenDownload(com.sniper.feeling)", output.ToString());
	}

	[Fact]
	public void MedkitRestoresLifeAndIsGoneAfterTheFrame()
	{
		Player.lifeValue = 5;
		// The medkit is still found until the next frame ends, as removals wait for it.
		GameObject.Find("Medkit").SendMessage("ApplyDamage");
		Assert.Equal(100, Player.lifeValue);
		// The carriage returns are dropped so the check holds on either line ending.
		Assert.Contains("showKillEnemyMsg +Blood\nDrinkMedkitSound\nupdatePlayData", output.ToString().Replace("\r", ""));
		Assert.NotNull(GameObject.Find("Medkit"));
		Engine.Frame();
		Assert.Null(GameObject.Find("Medkit"));
	}

	[Fact]
	public void ReloadChainsPlayAtTheirTimesAndStopWithSoundOff()
	{
		// Sent at 0.02 s, after the first frame.
		GameObject.Find("Mp5").SendMessage("ShootSound");
		GameObject.Find("Mp5").SendMessage("ClipSound");
		GameObject.Find("P90").SendMessage("ClipSound");
		// Run(4) is 200 frames, up to 4.02 s; the list must match exactly, e.g. Mp5 clipout at
		// 0.02 + 0.30 = 0.32.
		Engine.Run(4);
		Assert.Equal(new[] { "Mp5 Shoot at 0.02", "Mp5 clipout at 0.32", "P90 clipout at 0.32", "Mp5 clipin at 1.72", "P90 clipin at 2.32", "Mp5 boltpull at 2.82", "P90 boltpull at 3.52" },
			output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim().Replace("AudioSource plays ", "")));
		GameObject.Find("Mp5").SendMessage("ClipSound");
		Engine.Run(1);
		// Sent at 4.02, the new clipout plays at 4.32 within Run(1); with sound off, nothing more
		// of that chain plays.
		GameData.isSound = false;
		Engine.Run(3);
		Assert.EndsWith("Mp5 clipout at 4.32", output.ToString().Trim());
	}

	[Fact]
	public void MaxFPSSetsTheTargetAndDisablesItself()
	{
		MaxFPS maxFPS = GameObject.Find("FPS").GetComponent<MaxFPS>();
		// It is already off after the constructor's frame.
		Assert.False(maxFPS.enabled);
		Application.targetFrameRate = -1;
		// Enabling it on an active object runs OnEnable at once, which sets the target and turns
		// it off again.
		maxFPS.enabled = true;
		Assert.Equal(60, Application.targetFrameRate);
		Assert.False(maxFPS.enabled);
	}

	[Fact]
	public void BulletMovesForwardExceptWhilePaused()
	{
		Transform bullet = GameObject.Find("Bullet").transform;
		float z = bullet.position.z;
		Engine.Run(1);
		// One second is 50 frames of 0.02 s, moving the bullet 10 units along z; compared to 3
		// decimal places.
		Assert.Equal(z + 10, bullet.position.z, 3);
		ui.SendMessage("ShowPauseNew", true);
		// With timeScale 0 each frame's deltaTime is 0, so the bullet stays.
		Engine.Run(1);
		Assert.Equal(z + 10, bullet.position.z, 3);
	}
}

/// <summary>
/// These tests do not clear the message table, so their event names differ from the scene's.
/// </summary>
public class MessengerTests
{
	[Fact]
	public void HandlersRunInOrderAndSignaturesMustMatch()
	{
		string log = "";
		Messenger.AddListener("e0", () => log += "a");
		Messenger.AddListener("e0", () => log += "b");
		Messenger<int>.AddListener("e1", x => log += x);
		Messenger<int, int>.AddListener("e2", (x, y) => log += x + "" + y);
		Messenger<int, int, int>.AddListener("e3", (x, y, z) => log += x + "" + y + z);
		Messenger.Broadcast("e0");
		Messenger<int>.Broadcast("e1", 1);
		Messenger<int, int>.Broadcast("e2", 2, 3);
		Messenger<int, int, int>.Broadcast("e3", 4, 5, 6);
		// Listeners on one key run in the order added.
		Assert.Equal("ab123456", log);
		// A mismatched add throws InvalidCastException, a mismatched broadcast or removal
		// InvalidOperationException.
		Assert.Throws<InvalidCastException>(() => Messenger<string>.AddListener("e1", s => { }));
		Assert.Throws<InvalidOperationException>(() => Messenger<string>.Broadcast("e1", "x"));
		Assert.Throws<InvalidOperationException>(() => Messenger<string>.RemoveListener("e1", s => { }));
	}

	[Fact]
	public void NoListenerIsSilentUnlessRequiredAndRemovingTheLastLeavesItSilent()
	{
		Messenger.Broadcast("none");
		Assert.Throws<InvalidOperationException>(() => Messenger.Broadcast("none", MessengerMode.REQUIRE_LISTENER));
		Callback handler = () => throw new Exception("removed handler ran");
		Messenger.AddListener("r", handler);
		Messenger.RemoveListener("r", handler);
		Messenger.Broadcast("r");
		// The last removal dropped the key, so the broadcast above is silent and a second removal
		// throws.
		Assert.Throws<InvalidOperationException>(() => Messenger.RemoveListener("r", handler));
	}
}

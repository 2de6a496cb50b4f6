// The example: does the engine's part for the game's scripts. It builds the scene as the editor would,
// runs the frame loop and takes one typed command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Each panel object, in the order Status and the tests list the active ones, e.g. "MenuPanel
	/// ExitPanel QuitPart".
	/// </summary>
	public static GameObject[] panels;

	/// <summary>
	/// AddComponent runs Awake and OnEnable at once, so the fields set just after it are seen by
	/// Start, which waits for the first Engine.Frame, but not by those two.
	/// </summary>
	public static void Build()
	{
		GameObject ui = new GameObject("UI");
		MenuSniperNew menu = ui.AddComponent<MenuSniperNew>();
		menu.menuObj = new GameObject("MenuPanel");
		menu.guiObjs = new[] { new GameObject("PlayGUI"), new GameObject("StoreGUI") };
		MapSN map = ui.AddComponent<MapSN>();
		map.mapSNObj = new GameObject("MapPanel");
		map.mapsel = ui.AddComponent<MapSelect>();
		ui.AddComponent<PauseNew>().pauseObj = new GameObject("PausePanel");
		ExitSniperNew exit = ui.AddComponent<ExitSniperNew>();
		exit.exitObj = new GameObject("ExitPanel");
		exit.quitObj = new GameObject("QuitPart");
		panels = new[] { menu.menuObj, menu.guiObjs[0], menu.guiObjs[1], map.mapSNObj, exit.exitObj, exit.quitObj, ui.GetComponent<PauseNew>().pauseObj };
		new GameObject("FPS").AddComponent<MaxFPS>();
		new GameObject("Medkit").AddComponent<Medical>();
		Clips(new GameObject("Mp5").AddComponent<Mp5SoundController>());
		Clips(new GameObject("P90").AddComponent<P90SoundController>());
		new GameObject("Bullet").AddComponent<Move>();
		new GameObject("Gangster1") { tag = "Gangsters" };
		new GameObject("Gangster2") { tag = "Gangsters" };
		new GameObject("DeadGangster") { tag = "GangstersDeath" };
		Print<string>("ResponsePlayBtn", "ResponseStoreBtn", "ResponseGameOverBtn", "showKillEnemyMsg");
		Print<GameState>("ShowStore");
		Print<bool>("ShowPlay");
		Messenger.AddListener("DrinkMedkitSound", () => Console.WriteLine("DrinkMedkitSound"));
		Messenger.AddListener("updatePlayData", () => Console.WriteLine("updatePlayData"));
	}

	// Each gun's clips are named after the gun and the field.
	static void Clips(Component gun)
	{
		foreach (string field in new[] { "Shoot", "clipout", "clipin", "boltpull" })
		{
			// GetField finds only public fields; for gun "Mp5" and field "clipin" the clip is
			// named "Mp5 clipin", the name AudioSource.Play prints.
			gun.GetType().GetField(field).SetValue(gun, new AudioClip(gun.gameObject.name + " " + field));
		}
	}

	// Prints the messages sent to screens that this source doesn't hold.
	static void Print<T>(params string[] eventTypes)
	{
		foreach (string eventType in eventTypes)
		{
			// Each iteration has its own eventType, so a listener prints its own name and the
			// value, e.g. "ResponseStoreBtn BackBtn".
			Messenger<T>.AddListener(eventType, value => Console.WriteLine(eventType + " " + value));
		}
	}
}

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		// One frame first, so every component has run Start; the clock then reads 0.02.
		Engine.Frame();
		Status();
		string line;
		while (Engine.running && (line = Console.ReadLine()) != null)
		{
			// A blank line gives no words, so words[0] throws and the catch below prints the
			// message.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words[0] == "key")
				{
					// With "key Escape" the key is down only for the frame run below, which clears
					// Input.down at its end.
					Input.down.Add(Enum.Parse<KeyCode>(words[1]));
				}
				else if (words[0] == "wait")
				{
					// "wait 1.5" runs Math.Round(1.5 / 0.02) = 75 frames, then one more below; the
					// invariant culture makes '.' the decimal point.
					Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				}
				else
				{
					// For "UI MenuBtnResponse PlayBtn" only active objects are found, and the
					// remaining words become one text argument per parameter.
					GameObject.Find(words[0]).SendMessage(words[1], words.Skip(2).ToArray());
				}
			}
			catch (Exception e)
			{
				// Reflection wraps a called method's exception, so its inner one holds the
				// message.
				Console.WriteLine((e.InnerException ?? e).Message);
			}
			Engine.Frame();
			Status();
		}
	}

	static void Status()
	{
		Console.WriteLine("[{0} map {1} fix {2} life {3} timeScale {4} fps {5} panels: {6}; bullet {7}]", GameData.gameState, GameData.curMap, GameData.CurMapFixId,
			Player.lifeValue, Time.timeScale, Application.targetFrameRate, string.Join(" ", Scene.panels.Where(p => p.activeSelf).Select(p => p.name)), GameObject.Find("Bullet").transform.position);
	}
}

using UnityEngine;

/// <summary>
/// The game's shared state. It opens on the menu, so Escape on the first menu exits.
/// </summary>
public class GameData
{
	public static GameState gameState = GameState.GAMEMENU;
	public static int curMap;
	public static int CurMapFixId;
	public static bool isSound = true;
	// One bullet count per gun.
	public static int[] gunBullets = new int[2];

	public static void saveGunBullets()
	{
		for (int i = 0; i < gunBullets.Length; i++)
		{
			PlayerPrefs.SetInt("GunBullets" + i, gunBullets[i]);
		}
	}
}

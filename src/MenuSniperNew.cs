/*
 * Runs the main menu. Start publishes the instance, registers MenuBtnResponse and ShowMenu with
 * the messenger, hides every guiObjs entry and shows the menu. Button presses arrive as name
 * strings on MenuBtnResponse. ShowMenu returns to GAMEMENU. Update turns the Escape key into the
 * back or exit message that fits GameData.gameState.
 */
using UnityEngine;

public class MenuSniperNew : MonoBehaviour 
{
	public GameObject menuObj;
	public GameObject[] guiObjs;

	public static MenuSniperNew menuSniperNew;
	/// <summary>
	/// Static count of Play presses; it goes up by one each time PlayBtn is handled.
	/// </summary>
	public static int menuCount = 0;

	private float switchBannerAdsTime = 0;
	private bool bShowAdmob = true;
	
	void Start () 
	{
		menuSniperNew = this;
		
		Messenger<string>.AddListener("MenuBtnResponse", MenuBtnResponse);
		Messenger.AddListener("ShowMenu", ShowMenu);
		
		foreach(GameObject guiObj in guiObjs)
		{
			guiObj.SetActiveRecursively(false);
		}
		menuObj.SetActiveRecursively(true);

	}

	void Update () 
	{
		// ESC 
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is routed to the handler of the screen that is showing. States not listed,
			// such as GAMEPAUSE or GAMESELECTMAP, ignore the key.
			switch(GameData.gameState)
			{
			case GameState.GAMEPLAY:
				Messenger<string>.Broadcast ("ResponsePlayBtn","BackBtn");
				break;
			case GameState.GAMEMENU:
				Messenger<string>.Broadcast ("MenuBtnResponse","ExitBtn");
				break;
			case GameState.GAMESWITCHWEAPONS:
			case GameState.GAMESETTING:
            case GameState.GAMESHOP:
            case GameState.GAMESTORE:
            case GameState.GAMEMAP:
				// These five screens share the store's back button handler.
				Messenger<string>.Broadcast ("ResponseStoreBtn","BackBtn");
				break;
			case GameState.GAMEOVER:
			    Messenger<string>.Broadcast ("ResponseGameOverBtn","ShopBtn");
				break;
			}
		}

	}

	public void MenuBtnResponse(string btnname)
	{
		if("PlayBtn".Equals(btnname))
		{
			if(MenuSniperNew.menuCount == 0)
			{
				MapSN.mapScript.ShowMap(true);
			}
			else
			{
				MapSN.mapScript.ShowMap(true);
			}
			// The map panel is opened first, and the menu is hidden after it.
			menuObj.SetActiveRecursively(false);
			MenuSniperNew.menuCount++;
		}
		else if("ShopBtn".Equals(btnname))
		{
			menuObj.SetActiveRecursively(false);
			// Shop and settings reuse the same ShowStore message and differ only in the GameState
			// argument.
			Messenger<GameState>.Broadcast("ShowStore",GameState.GAMESHOP);
		}
		else if("SettingBtn".Equals(btnname))
		{
			menuObj.SetActiveRecursively(false);
			Messenger<GameState>.Broadcast("ShowStore", GameState.GAMESETTING);
		}
		else if("ShareBtn".Equals(btnname))
		{
			U3dCallAndroid.ShareOther();
		}
		else if("RateBtn".Equals(btnname))
		{
			U3dCallAndroid.rateGame();
		}
		else if("ExitBtn".Equals(btnname))
		{
            RiseSdk.Instance.OnExit();
		}
		else if("MoreBtn".Equals(btnname))
		{
			// The first flag is passed as true, which ShowExit uses to show the panel.
			ExitSniperNew.exitScript.ShowExit(true,false);
		}
		else if("WarShootBtn".Equals(btnname))
		{
			U3dCallAndroid.OpenDownload("com.sniper.spgw");
		}
        else if("SniperTpBtn".Equals(btnname))
        {
            U3dCallAndroid.OpenDownload("com.sniper.feeling");
        }
	}
	
	private void ShowExitDeleay()
	{
		ExitSniperNew.exitScript.ShowExit(true,true);
	}
	
	public void ShowMenu()
	{
		GameData.gameState = GameState.GAMEMENU;
		menuObj.SetActiveRecursively(true);	
	}
	
}

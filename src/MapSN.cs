/*
 * Runs the map-selection panel. Start stores this instance in the static mapScript and hides the
 * panel. ShowMap opens or closes the panel, and ResponseMapBtn turns a button name into a map
 * choice. Picking an unlocked map hides the panel and broadcasts ShowStore with GAMEMAP.
 */
using UnityEngine;

public class MapSN : MonoBehaviour 
{
	public GameObject mapSNObj;
	public static MapSN mapScript;
	
	public MapSelect mapsel;
	
	
	void Start ()
	{ 
		mapScript = this;
		mapSNObj.SetActive(false);
	}
		

	public void ShowMap(bool bShow)
	{
		if(bShow)
		{
			// The selection state is set before ShowStore listeners are sent GAMENONE.
			GameData.gameState = GameState.GAMESELECTMAP;
			Messenger<GameState>.Broadcast("ShowStore", GameState.GAMENONE);
		    mapSNObj.SetActive(true);
		}
		else
		{
		    mapSNObj.SetActive(false);	
		}
	}
	
	public void ResponseMapBtn(string btnStr)
	{
		switch(btnStr)
		{
		case "SMap1":
			// SMap1 has no unlock check. Button names that match no case are ignored.
			GameData.curMap = 1;
		    GameData.CurMapFixId = 2;
			mapSNObj.SetActive(false);
		    Messenger<GameState>.Broadcast("ShowStore", GameState.GAMEMAP);
			break;
		case "SMap2":
            // Maps 2 to 4 check the index one below their own number, so SMap3 asks
            // IsMapUnlocked(2). A locked map only requests reward ad 3 and leaves the panel open.
            if(!mapsel.IsMapUnlocked(1))
            {
			    RiseSdk.Instance.ShowRewardAd(2);
            }
            else
            {
			    GameData.curMap = 2;
		        GameData.CurMapFixId = 3;
			    mapSNObj.SetActive(false);
		        Messenger<GameState>.Broadcast("ShowStore", GameState.GAMEMAP);
            }
			break;
		case "SMap3":
            if(!mapsel.IsMapUnlocked(2))
            {
			    RiseSdk.Instance.ShowRewardAd(3);
            }
            else
            {
			    GameData.curMap = 3;
		        GameData.CurMapFixId = 4;
			    mapSNObj.SetActive(false);
		        Messenger<GameState>.Broadcast("ShowStore", GameState.GAMEMAP);
            }
			break;
		case "SMap4":
            if(!mapsel.IsMapUnlocked(3))
            {
			    RiseSdk.Instance.ShowRewardAd(4);
            }
            else
            {
			    GameData.curMap = 4;
		        GameData.CurMapFixId = 1;
			    mapSNObj.SetActive(false);
		        Messenger<GameState>.Broadcast("ShowStore", GameState.GAMEMAP);
            }
			break;
		}
	}
}

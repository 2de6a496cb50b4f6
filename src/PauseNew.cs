/*
 * Shows and hides the in-game pause panel and handles its buttons. Start hides the panel and
 * publishes this instance as pauseNewScript. Showing the panel stops time with timeScale 0 and
 * remembers the prior game state. Hiding it restores both.
 */
using UnityEngine;

public class PauseNew : MonoBehaviour 
{
	public GameObject pauseObj;
	
	private GameState preState;
	public static PauseNew pauseNewScript;

	// Use this for initialization
	void Start () 
	{
		pauseObj.SetActive(false);
		pauseNewScript = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void ShowPauseNew(bool bShow)
	{
		if(bShow)
		{
			Time.timeScale = 0;
			// Calls must alternate, since a second show in a row would store GAMEPAUSE as the
			// state to return to.
			preState = GameData.gameState;
			GameData.gameState = GameState.GAMEPAUSE;
			pauseObj.SetActive(true);
		}
		else
		{
			Time.timeScale = 1;
			GameData.gameState = preState;
			pauseObj.SetActive(false);
		}	
	}
	
	public void ResponsePauseNewBtn(string btnStr)
	{
		switch(btnStr)
		{
		case "Resume":
			ShowPauseNew(false);
			break;
		case "Menu":
			// Leaving for the menu skips ShowPauseNew(false), so preState is never restored.
			// ShowMap sets GAMESELECTMAP instead.
			Time.timeScale = 1;
			pauseObj.SetActive(false);
			GameData.saveGunBullets();
			// Both dead and living gangster objects are destroyed before gameplay is hidden and
			// the map panel opens.
			GameObject[] gos = GameObject.FindGameObjectsWithTag("GangstersDeath");
			foreach (GameObject go in gos) 
			{
				Destroy (go.gameObject);
			}
			gos = GameObject.FindGameObjectsWithTag("Gangsters");
			foreach (GameObject go in gos) 
			{
				Destroy (go.gameObject);
			}
			GameData.saveGunBullets();
			Messenger<bool>.Broadcast("ShowPlay",false);
			MapSN.mapScript.ShowMap(true);
			break;
		case "Rate":
			U3dCallAndroid.rateGame();
			break;
		}
	}
}

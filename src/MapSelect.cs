using UnityEngine;

public class MapSelect : MonoBehaviour
{
	// A map is unlocked once its saved flag is 1.
	public bool IsMapUnlocked(int index)
	{
		return PlayerPrefs.GetInt("MapUnlocked" + index) == 1;
	}
}

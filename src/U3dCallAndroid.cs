using UnityEngine;

/// <summary>
/// The bridge to the game's Android activity: each call reaches the activity's method of that name.
/// </summary>
public class U3dCallAndroid
{
	static AndroidJavaObject Activity()
	{
		return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
	}

	public static void ShareOther()
	{
		Activity().Call("ShareOther");
	}

	public static void rateGame()
	{
		Activity().Call("rateGame");
	}

	public static void OpenDownload(string packageName)
	{
		Activity().Call("OpenDownload", packageName);
	}
}

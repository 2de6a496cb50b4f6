// Stand-in for the ad SDK (RiseSdk): there is no ad network here, so a reward ad is only asked for and
// grants nothing; the SDK's exit quits the application.
using System;
using UnityEngine;

public class RiseSdk
{
	public static RiseSdk Instance = new RiseSdk();

	public void ShowRewardAd(int id)
	{
		Console.WriteLine("RiseSdk ShowRewardAd {0}: no ad network here, no reward", id);
	}

	public void OnExit()
	{
		Application.Quit();
	}
}

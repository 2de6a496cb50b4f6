using UnityEngine;

/// <summary>
/// The "more / exit" panel. Opened to exit, its quit part shows too.
/// </summary>
public class ExitSniperNew : MonoBehaviour
{
	public GameObject exitObj;
	public GameObject quitObj;
	public static ExitSniperNew exitScript;

	void Start ()
	{
		exitScript = this;
		exitObj.SetActive(false);
		quitObj.SetActive(false);
	}

	public void ShowExit(bool bShow, bool bExit)
	{
		exitObj.SetActive(bShow);
		quitObj.SetActive(bShow && bExit);
	}
}

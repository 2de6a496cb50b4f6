/*
 * Sets maxFPS as the application's target frame rate once, then disables itself.
 */
using UnityEngine;

[AddComponentMenu("Max FPS")]
[ExecuteInEditMode]
public class MaxFPS : MonoBehaviour
{
	public int maxFPS = 60;
	
	void OnEnable()
	{
		Application.targetFrameRate = maxFPS;
		this.enabled = false;
	}
}

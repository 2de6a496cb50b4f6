/*
 * Holds a sceneName string and has no behaviour of its own.
 */
using UnityEngine;

public class MenuNode : MonoBehaviour {
	public string sceneName;
}

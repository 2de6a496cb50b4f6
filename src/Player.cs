/*
 * Keeps the player's life in one static value, starting at 100.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public static int lifeValue = 100;
}

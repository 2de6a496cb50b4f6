/*
 * Moves this object along its local forward axis at moveSpeed units per second.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	public float moveSpeed = 10f;
	
	void Start () {
	
	}
	
	void Update () {
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);	
	}

}

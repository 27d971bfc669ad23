/*
 * After each frame's updates, clamps the object's height from below at -8.69.
 */
using UnityEngine;

public class player : MonoBehaviour
{
	
	void Start ()
	{
		
	}
	
	
	void LateUpdate ()
	{
		if (transform.position.y <= -8.69f) {
			Vector3 position = transform.position;
			position.y = -8.69f;
			transform.position = position;
		}

	}
}

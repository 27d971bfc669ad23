/*
 * Empty component: its Start and Update callbacks do nothing when attached.
 */
using UnityEngine;

public class IdleBehaviour : MonoBehaviour
{

	
	void Start ()
	{
	
	}
	
	
	void Update ()
	{
		
	}
}

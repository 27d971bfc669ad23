/*
 * Two seconds after start, loads the scene named "menu"; Update does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneLoader : MonoBehaviour
{

	void Start ()
	{
		StartCoroutine (wait (2f));
	}
	
	void Update ()
	{
		
	}
	IEnumerator wait (float seconds)
	{
		yield return new WaitForSeconds (seconds);
		Application.LoadLevel ("menu");
	}
}

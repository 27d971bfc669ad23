/*
 * Start runs as a coroutine: after three seconds it loads "menu".
 */
using UnityEngine;
using System.Collections;

public class splashScreen : MonoBehaviour
{
	
	
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(3f);
		Application.LoadLevel ("menu");
	}


}

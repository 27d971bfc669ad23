/*
 * Toggles a global pause that slows time almost to a stop and enables two animated buttons, then
 * on resume plays their exit animation and disables them after a short delay; stick.pausecheck
 * stays true until that delay ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{

	public static bool paused=false;

	public GameObject firstButton;
	public GameObject secondButton;



	void Start ()
	{
		firstButton.GetComponent<Button> ().enabled = false;
		secondButton.GetComponent<Button> ().enabled = false;
	}
	public void TogglePause ()
	{
		paused=!paused;
		stick.pausecheck = true;

		if (paused) {
			// Scaled time runs at one thousandth of normal speed while paused.
			Time.timeScale = 0.001f;
			firstButton.GetComponent<Button> ().enabled = true;
			secondButton.GetComponent<Button> ().enabled = true;
			firstButton.GetComponent<Animator>().SetTrigger("g");
			secondButton.GetComponent<Animator>().SetTrigger("g");
		}
		else {
			Time.timeScale = 1;
			firstButton.GetComponent<Animator>().SetTrigger("b");
			secondButton.GetComponent<Animator>().SetTrigger("b");
			// The coroutine starts after timeScale returns to 1, so its 0.1 s wait passes at
			// normal speed.
			StartCoroutine(unpause());
		}


	}
	
	IEnumerator unpause ()
	{
		yield return new WaitForSeconds (0.1f);

		firstButton.GetComponent<Button> ().enabled = false;
		secondButton.GetComponent<Button> ().enabled = false;
		stick.pausecheck=false;
	}
}

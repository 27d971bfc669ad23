using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class reload:MonoBehaviour
{
	int backPresses;

	public GameObject bling;

	public GameObject intro;

	void Start ()
	{
		backPresses=0;
	}
	void Update()
	{
	
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backPresses=backPresses+1;
			if (backPresses>1) {
				#if 	UNITY_EDITOR
				UnityEditor.EditorApplication.isPlaying = false;
				#else
				Application.Quit();
				#endif
				
			}

		}
	}
	public void eload ()
	{
		bling.SetActive (true);
		bling.GetComponent<Animator> ().SetTrigger ("b");
		StartCoroutine (loadGame (0.2f));

	}
public void intror()
	{
		
		intro.SetActive (true);
	}
	public void close()
	{
		intro.SetActive (false);
	}
	IEnumerator loadGame (float seconds)
	{
	
			yield return new WaitForSeconds(seconds);
		Application.LoadLevel ("stick");
	}

	public void OpenRatingPage()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zentarel.StickmanArena");
	}

	public void shooty()
	{
		
		Application.OpenURL("https://play.google.com/store/search?q=zentarel&c=apps");
	}

}

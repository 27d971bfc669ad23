/*
 * On touching an Enemy-tagged trigger, runs the player's death: sound, the static dead flag, a
 * PlayerPrefs high score taken from stick.count, the enemy stopped and animated, then a knockback
 * after 0.24 s and self-destruction after 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playern : MonoBehaviour
{
public	Text animatedText,highScoreText;
	int direction=1;
	GameObject hitEnemy;
	public static bool dead; 
	int highScore;
	AudioSource audio;
	public AudioClip deathSound;
	void Start ()
	{
		audio = GetComponent<AudioSource> ();
	
		highScore = PlayerPrefs.GetInt ("High", 0);
		// Statics survive scene reloads, so the flag must be cleared for each new player.
		dead = false;
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Enemy") {
			audio.PlayOneShot (deathSound, 1.0f);
			dead = true;
			animatedText.GetComponent<Animator> ().SetTrigger ("o");
			if (highScore < stick.count) {
				highScore = stick.count;
				PlayerPrefs.SetInt ("High", highScore);
				PlayerPrefs.Save ();
			}
			// Rereading the stored value shows the saved best whether or not it was just raised.
			highScore = PlayerPrefs.GetInt ("High", 0);
			print ("high socre" + highScore);
			highScoreText.text = "HighScore : " + highScore.ToString ();
			other.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
		
			other.GetComponentInChildren<Animator> ().SetTrigger ("ht");
			// Enemy to the right gives direction -1, so scale x becomes 1 and knockBack later
			// pushes both bodies left.
			if (other.transform.position.x > transform.position.x) {
				direction = -1;
			} else {
				direction = 1;
			}
			// Must be set before knockBack starts, since that coroutine reads it.
			hitEnemy = other.gameObject;
			transform.localScale = new Vector3 (-direction, 1, 1);
		
			GetComponentInChildren<Animator> ().SetTrigger ("os");
			// Turning off the circle collider stops it from raising further trigger entries that
			// would repeat this sequence.
			GetComponent<CircleCollider2D> ().enabled = false;
			StartCoroutine (wait (2f));
			StartCoroutine (knockBack (0.24f));
		}
	}
	IEnumerator wait (float seconds)
	{
		
		if (transform.gameObject != null) {
			yield return new WaitForSeconds (seconds);
			Destroy (transform.gameObject);
		}
	}
	IEnumerator knockBack (float seconds)
	{
		
		if (transform.gameObject != null) {
			yield return new WaitForSeconds (seconds);
			transform.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 1000 * direction);
			hitEnemy.GetComponent<Rigidbody2D> ().AddForce (Vector2.right * 500 * direction);
		}
	}
	
	void FixedUpdate ()
	{
		// Clamps the player's height from below at -14.67 each physics step.
		if (transform.position.y <= -14.67f) {
			Vector3 position = transform.position;
			position.y = -14.67f;
			transform.position = position;
		}
		
	}
}

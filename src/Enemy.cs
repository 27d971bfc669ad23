/*
 * Sets up a physics enemy: on Start it tints all child sprites according to the shared static
 * stagenum and pushes itself horizontally. Each frame it stays upright and, once dead, recolors
 * its sprites according to stagenum2. It is held at y -10.24 and destroyed when more than 40 units
 * left or right of the camera. The statics are shared by every enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public bool dead;

	private GameObject[] integral;

	private SpriteRenderer[] sp; 

	private Color colr;

	public static int stagenum;

	public static int stagenum2;

	public static int stagenum3;

	/// <summary>
	/// Sign of the launch force, so the default -1 pushes left.
	/// </summary>
	public static int LaunchDirection = -1;

	void Start () {

		if (stagenum == 1) {
			
			colr = new Color (Random.value, Random.value, Random.value, 1f);
			
			sp = GetComponentsInChildren<SpriteRenderer> ();
			
			foreach (SpriteRenderer spriteRenderer in sp) {
				
				spriteRenderer.color = colr;

			}


		}

		if (stagenum == 5) {			


			colr = Color.black;

			
			sp = GetComponentsInChildren<SpriteRenderer> ();
			
			foreach (SpriteRenderer spriteRenderer in sp) {
				
				spriteRenderer.color = colr;
				
			}


		}

		if (stagenum == 4) {
			sp = GetComponentsInChildren<SpriteRenderer> ();

			foreach (SpriteRenderer spriteRenderer in sp) {

				spriteRenderer.color = stick.col;

			}		
		}



		dead = false;
		// A LaunchDirection of -1 gives a force of (-1000, 0).
		GetComponent<Rigidbody2D>().AddForce (Vector2.right * LaunchDirection * 1000);
		
	}

	void color(){
		colr = new Color (Random.value, Random.value, Random.value, 1f);
	}

	

	

	void Update () {


		transform.rotation = Quaternion.identity;

		

		if (dead){

			// If stagenum2 is not 1, 2 or 3, colr keeps its last value.
			if (stagenum2 == 2){
				colr = new Color (Random.value, Random.value, Random.value, 1f);
			}  else if (stagenum2 == 3){

				colr = Color.white;

			} else if (stagenum2 == 1){
				colr = Color.black;
			}
				

				
				sp = GetComponentsInChildren<SpriteRenderer> ();
				
				foreach (SpriteRenderer spriteRenderer in sp) {

					// A lerp factor of 1 returns colr itself, so the color changes at once.
					spriteRenderer.color = Color.Lerp(spriteRenderer.color , colr, 1);

				}

		}
		if (transform.position.y <= -10.24f) {
			Vector3 position = transform.position;
			position.y = -10.24f;
			transform.position = position;
		}
		
		if (transform.position.x > GameObject.Find ("Main Camera").transform.position.x + 40 && dead) {
			Destroy(transform.gameObject);
		}
		
		if (transform.position.x < GameObject.Find ("Main Camera").transform.position.x - 40 && dead) {
			Destroy(transform.gameObject);
		}
	}
}

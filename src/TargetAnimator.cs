/*
 * Spins and recolours a target every frame. When something enters its trigger, the target knocks
 * out the matching player: it finds that player's shield and explosion by its own tag plus a
 * suffix, and tells the ball which tag lost.
 */
using UnityEngine;
using System;

public class TargetAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 10 degrees every frame, so the spin speed follows the frame rate: at 60 frames a
		// second that is 600 degrees a second.
		this.transform.Rotate (new Vector3 (0, 0, 10));
		float r = UnityEngine.Random.Range(0f, 1f);
		float g = UnityEngine.Random.Range(0f, 1f);
		float b = UnityEngine.Random.Range(0f, 1f);
		GetComponent<SpriteRenderer>().color = new Color(r, g, b, 1f);
	}

	void OnTriggerEnter2D(Collider2D collider) {
		//play sound
		this.gameObject.GetComponent<AudioSource>().Play();
		//set player inactive
		GameObject shield = GameObject.FindWithTag (this.tag + "Shield");
		if (shield) {
			shield.SetActive(false);
		}
		//explosion
		GameObject explosion = GameObject.FindWithTag (this.tag + "TargetExplosion");
		if(explosion) {
			ParticleSystem partSys = explosion.GetComponent<ParticleSystem>();
			partSys.Play();
		}
		//decrement active players
		GameObject ball = GameObject.FindWithTag("Ball");
		ball.GetComponent<BallController>().decrementPlayers(this.gameObject.tag);
		//turn stuff off
		BoxCollider2D box = this.gameObject.GetComponent<BoxCollider2D> ();
		box.enabled = false;
		SpriteRenderer render = this.gameObject.GetComponent<SpriteRenderer> ();
		render.enabled = false;
	}
}

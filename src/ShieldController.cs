/*
 * Base class shared by the coloured shields. It holds the step sizes, the AI instance and the
 * ball-grab state that the subclasses use. A grab starts when the shield is hit while Button1 is
 * down. Each fixed step in which the button stays down re-sends the shield's tag and position to
 * the ball, and letting go of the button hands the ball back through ballRelease.
 */
using UnityEngine;

public class ShieldController : MonoBehaviour {
	//listening for input
	protected const float MOVE_INC = .2f;
	protected const float AI_MOVE_INC = 0.05f;
	protected bool ballHeld;
	/// <summary>
	/// Index into the Players enum, set in each subclass's Start.
	/// </summary>
	protected int player;
	public Sprite[] sprites;
	protected AI myAI;
	
	void FixedUpdate () {
		//ball release
		if (!TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Button1) && ballHeld) {
				ballHeld = false;
				GameObject ball = GameObject.FindWithTag("Ball");
				ball.GetComponent<BallController>().ballRelease(this.gameObject.tag, this.gameObject.transform.position.x, this.gameObject.transform.position.y);
			} 
		//while held
		if (ballHeld == true) {
			holdHandler ();
		}
	}

	//AI player
	protected float doAI() {
		GameObject ball = GameObject.FindWithTag("Ball");
		// Left gives -0.05 and Right gives +0.05 per frame, a quarter of the human step.
		AI.Move move = myAI.getMove(this.gameObject.transform.position, ball.transform.position);
		if(move == AI.Move.Left) {
			return (-AI_MOVE_INC);
		}
		else if (move == AI.Move.Right) {
			return (AI_MOVE_INC);
		}
		else {
			return 0f;
		}
	}

	protected void holdHandler() {
		if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Button1)) {
			ballHeld = true;
			GameObject ball = GameObject.FindWithTag("Ball");
			ball.GetComponent<BallController>().ballHeld(this.gameObject.tag, this.gameObject.transform.position.x, this.gameObject.transform.position.y);
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		this.holdHandler ();
		//audio play
		this.gameObject.GetComponent<AudioSource>().Play();
		//sprite swap
		GetComponent<SpriteRenderer>().sprite = sprites[1];
	}
	
	void OnCollisionExit2D(Collision2D collision) {
		//sprite swap back
		GetComponent<SpriteRenderer>().sprite = sprites[0];
	}
}

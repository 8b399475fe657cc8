/*
 * Moves the red shield along the mirror image of the green track across y = 0: flat at y = 1 for x
 * from 5 to 9, a ramp up to (3, 3), then a vertical run at x = 3 up to y = 5. Steps come from the
 * AI, player 2's controls or the Horizontal2 axis; a positive step moves toward the flat end, so y
 * falls on the ramp and on the vertical run.
 */
using UnityEngine;
using TinderBox;

public class RedShieldController : ShieldController {
	//listening for input
	private float SQRT_2 = Mathf.Sqrt(2.0f);

	void Start() {
		myAI = new AI ("RedShield");
		// 1 is the position of Player2 in the Players enum, the same player whose controls are
		// read below.
		player = 1;
	}

	void Update () {
		float direction = 0;
		if (GameSetupScript.useRedBot) {
			direction = doAI ();
		}
		else {
			if(GameSetupScript.TBEnabled) {
				if(TinderBoxAPI.ControlState(Players.Player2, Controls.Left) || TinderBoxAPI.ControlState(Players.Player2, Controls.Up)) {
					direction = -MOVE_INC;
				}
				else if(TinderBoxAPI.ControlState(Players.Player2, Controls.Right) || TinderBoxAPI.ControlState(Players.Player2, Controls.Down)) {
					direction = MOVE_INC;
				}
			}
			else {
				direction = MOVE_INC * Input.GetAxis ("Horizontal2");
			}
		}
		
		float curX = transform.position.x;
		float curY = transform.position.y;

		float newX = curX;
		float newY = curY;

		if(curX < 9.0f && curX >= 5.0f) {
			newX = curX + direction;
			newY = 1.0f;
			transform.eulerAngles = new Vector3(0, 0, 0);
		}
		else if ((curX < 5.0f && curX > 3.0f) || (curY < 3.0f && curX == 3.0f)) {
			newX += (direction / SQRT_2);
			newY -= (direction / SQRT_2);
			float angle = (1.0f - (curX - 3.0f) / 2f) * 90.0f;
			transform.eulerAngles = new Vector3(0,0,-angle);
		}
		else if(curX <= 3.0f) {
			newY = curY - direction;
			newX = 3.0f;
			transform.eulerAngles = new Vector3(0, 0, 90);
		}

		if (curX > 9.0f) {
			newX = 8.99f;
			newY = 1.0f;
		}
		if (curY > 5.0f) {
			newY = 5.0f;
			newX = 3.0f;
		}
		
		transform.position = new Vector2(newX, newY);	
	}
}

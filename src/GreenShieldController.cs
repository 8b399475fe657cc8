/*
 * Moves the green shield each frame along an L-shaped track: a flat run at y = -1 for x from 5 to
 * 9, a 45 degree ramp down to (3, -3), and a vertical run at x = 3 down to y = -5. The step comes
 * from the shared AI when GameSetupScript.useGreenBot is set, otherwise from player 4's TinderBox
 * controls or the Horizontal4 axis; a positive step moves toward the flat end.
 */
using UnityEngine;

public class GreenShieldController : ShieldController {
	//listening for input
	private float SQRT_2 = Mathf.Sqrt(2.0f);

	void Start() {
		myAI = new AI ("GreenShield");
		player = 3;
	}

	void Update () {
		float direction = 0f;
		if(GameSetupScript.useGreenBot) {
			direction = doAI();
		}
		else {
			if(GameSetupScript.TBEnabled) {
				if (TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Left) || TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Down))
					//left pressed
					direction = -MOVE_INC;
				else if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Right) || TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Up))
					direction = MOVE_INC;
			}
			else {
				direction = MOVE_INC * Input.GetAxis ("Horizontal4");
			}
		}

		float curX = transform.position.x;
		float curY = transform.position.y;
				
		float newX = curX;
		float newY = curY;

		if(curX < 9.0f && curX >= 5.0f) {
			newX = curX + direction;
			newY = -1.0f;
			transform.eulerAngles = new Vector3(0, 0, 0);
		}
		else if ((curX < 5.0f && curX > 3.0f) || (curY > -3.0f && curX == 3.0f)) {
			// Example: direction = 0.2 moves both x and y by about 0.141, a step of 0.2 along
			// the 45 degree diagonal.
			newX += (direction / SQRT_2);
			newY += (direction / SQRT_2);
			// At curX = 3 the angle is 90 and at 5 it is 0, so curX = 4 gives 45 and tilts the
			// shield along the ramp.
			float angle = (1.0f - (curX - 3.0f) / 2f) * 90.0f;
			transform.eulerAngles = new Vector3(0,0,angle);
		}
		else if(curX <= 3.0f) {
			newY = curY + direction;
			newX = 3.0f;
			transform.eulerAngles = new Vector3(0, 0, 90);
		}
		
		if (curX > 9.0f) {
			newX = 8.99f;
			newY = -1.0f;
		}
		if (curY < -5.0f) {
			newY = -5.0f;
			newX = 3.0f;
		}

		transform.position = new Vector2(newX, newY);
	}
}

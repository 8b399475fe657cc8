/*
 * Moves the blue shield each frame along an L-shaped track: along y = 1 for x up to -5, diagonally
 * to the corner at (-3, 3), then up x = -3 to y 5. The step comes from the bot when useBlueBot is
 * set, else from TinderBox Player1, else from the Horizontal1 axis, scaled by MOVE_INC. The
 * stretch is chosen from the position before the move, and the rotation is set to match it.
 */
using UnityEngine;

public class BlueShieldController : ShieldController {
	
	float SQRT_2 = Mathf.Sqrt(2);

	void Start () {
		myAI = new AI("BlueShield");
		player = 0;
	}
	
	void Update () {
		float mod = 0f;

		if (GameSetupScript.useBlueBot) {

			mod = this.doAI();
		}
		else if (GameSetupScript.TBEnabled) {
			// Left or Down gives a negative step, toward the x = -9 end of the track.
			if (TinderBox.TinderBoxAPI.ControlState (TinderBox.Players.Player1, TinderBox.Controls.Left) || 
			           TinderBox.TinderBoxAPI.ControlState (TinderBox.Players.Player1, TinderBox.Controls.Down))
			{
				mod = -MOVE_INC;
			}
			else if (TinderBox.TinderBoxAPI.ControlState (TinderBox.Players.Player1, TinderBox.Controls.Right) || 
			         TinderBox.TinderBoxAPI.ControlState (TinderBox.Players.Player1, TinderBox.Controls.Up))
			{
				mod = MOVE_INC;
			}
		}
		else {
			mod = MOVE_INC * Input.GetAxis("Horizontal1");
		}

		float oldX = transform.position.x;
		float oldY = transform.position.y;
		
		float newX = oldX;
		float newY = oldY;
		if (oldX > -9 && oldX <= -5) { 
			//do east-movement stuff
			newX = oldX + mod;
			newY = 1;
			transform.eulerAngles = new Vector3(0, 0, 0);
		} else if ((oldX > -5 && oldX < -3) || (oldY < 3 && oldX == -3)) {
			//do angle-movement stuff;
			newX += mod / SQRT_2;
			newY += mod / SQRT_2;
			// The step is split over both axes so its length stays mod; the rotation runs from 0
			// at x = -5 through 45 at x = -4 to 90 at x = -3.
			float eulerZ = (oldX + 5) / 2 * 90;
			transform.eulerAngles = new Vector3(0, 0, eulerZ);
		} else if (oldX >= -3) {
			//do north-movement stuff
			newY = oldY + mod;
			newX = -3;
			transform.eulerAngles = new Vector3(0, 0, 90);
		}

		// Brings a shield past either end back onto the track: past x = -9 to (-8.99, 1), above y
		// 5 to (-3, 5).
		if (oldX < -9) { 
			
			newX = -8.99f;
			newY = 1;
		}
		if (oldY > 5) {
			newY = 5;
			newX = -3;
		}
		
		transform.position = new Vector2(newX, newY);
		
	}
	
	
	
	
}

/*
 * Runs the ball through a match: countdown, launch, bounces, being held and thrown by shields,
 * nudging, and the end of play. Update drives it: it shows the ready text, then the go text, then
 * launches the ball once, and from then on applies nudges, checks for a single remaining player
 * and watches the exit buttons. Collisions recolor the ball by shield tag and, while the ball is
 * free and the match is running, reset its speed. Shields call ballHeld and ballRelease with their
 * color and position, and decrementPlayers with a plain color name to knock a player out.
 */
using UnityEngine;

public class BallController : MonoBehaviour {
	public Sprite[] sprites;
	/// <summary>
	/// Every free bounce is rescaled to exactly this speed; throws use twice it, 20.
	/// </summary>
	private float MINIMUM_VELOCITY_MAGNITUDE = 10;
	private float exitTime;
	private float gameOverTime;
    /// <summary>
    /// Drops once per knocked-out color and never below 1; reaching 1 ends the match.
    /// </summary>
    private int numPlayersLeft = 4;
    /// <summary>
    /// Each flag makes decrementPlayers count its color once; at game over the first unset flag,
    /// checked red, blue, yellow, green, picks the winner text.
    /// </summary>
    private bool redHit;
    private bool yellowHit;
	private bool greenHit;
	private bool blueHit;
    private bool ballNudge;
    /// <summary>
    /// 0.125 spread across both axes of a 45 degree face, about 0.088 per axis.
    /// </summary>
    private float ANGLE_INC = 0.125f / Mathf.Sqrt(2);


	/// <summary>
	/// The tagged text objects are looked up once while still active, then hidden; later code only
	/// toggles them.
	/// </summary>
	void Start () {
        numPlayersLeft = 4;
        redHit = false;
        yellowHit = false;
        greenHit = false;
        blueHit = false;

		ready = GameObject.FindWithTag("ReadyText");
		go = GameObject.FindWithTag("GoText");
		
		ready.SetActive(false);
		go.SetActive(false);

		redWins = GameObject.FindWithTag("RedWins");
		redWins.SetActive(false);

		blueWins = GameObject.FindWithTag("BlueWins");
		blueWins.SetActive(false);

		greenWins = GameObject.FindWithTag("GreenWins");
		greenWins.SetActive(false);

		yellowWins = GameObject.FindWithTag("YellowWins");
		yellowWins.SetActive(false);
    }

    /// <summary>
    /// ballNudge is cleared first, so a nudge from the last throw stops at the first thing the ball
    /// hits. Both velocity steps are skipped while a shield holds the ball, and the speed reset
    /// also stops once gameOverTime starts counting.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision) {
        ballNudge = false;
		changeBallColor(collision);
        
		if (!isBallHeld) {
			checkVelocity ();
		}
		if(gameOverTime == 0 && !isBallHeld){
			setMinimumBallSpeed();
		}
	}

	/// <summary>
	/// Any axis slower than 1 gets 1.5 to 2.5 added with one random sign shared by both axes.
	/// Example: (0.3, 8) with sign -1 and a draw of 2 becomes (-1.7, 8), which setMinimumBallSpeed
	/// then rescales.
	/// </summary>
	private void checkVelocity(){

		Rigidbody2D rb = gameObject.GetComponent<Rigidbody2D>();
		float velocityX = rb.velocity.x;
		float velocityY = rb.velocity.y;
		float minVelocityMagnitude = 1f;
        int direction = 1;
        if (Random.Range(0f, 1.0f) < 0.5f)
        {
            direction = -1;
        }

        if (Mathf.Abs(velocityX) < minVelocityMagnitude) {
          

            velocityX += direction * Random.Range(1.5f, 2.5f); //set the velocity magnitude of brick zero to one so there isn't a string of horizonatal bounces
		}
		if (Mathf.Abs(velocityY) < minVelocityMagnitude) {
			velocityY += direction * Random.Range(1.5f, 2.5f); //set the velocity magnitude of brick zero to one so there isn't a string of horizonatal bounces
		}



        rb.velocity = new Vector2(velocityX, velocityY);
	}



	/// <summary>
	/// Only the four shield tags change the sprite; any other tag leaves it as it is.
	/// </summary>
	private void changeBallColor(Collision2D collision){
		string tagOfCollidedObject = collision.collider.gameObject.tag;

		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		
		int index = colorIndex(tagOfCollidedObject);
		if (index != -1) {
			renderer.sprite = sprites[index]; 
		}
	}

	/// <summary>
	/// Sprites come in blocks per shield color starting at 0, 4, 8 and 12; ballHeld uses the next
	/// entry, so sprites needs at least 14 entries.
	/// </summary>
	private int colorIndex(string tag) {
		if (tag.Equals("BlueShield")) {
			return 0; 
		}
		else if (tag.Equals("RedShield")) {
			return 4;
		}
		else if (tag.Equals("YellowShield")) {
			return 8;
		}
		else if (tag.Equals("GreenShield")) {
			return 12;
		} else {
			return -1;
		}
	}

    /// <summary>
    /// Takes color names without the Shield suffix; repeated calls for an already counted color do
    /// nothing.
    /// </summary>
    public void decrementPlayers(string tag) {
        if (tag.Equals("Red")) {
            if (!redHit) {
                redHit = true;
                decrement();
            }
        }
        else if (tag.Equals("Blue")) {
            if (!blueHit) {
                blueHit = true;
                decrement();
            }
        } else if (tag.Equals("Yellow")) {
            if (!yellowHit) {
                yellowHit = true;
                decrement();
            }
        } else if (tag.Equals("Green")) {
            if (!greenHit) {
                greenHit = true;
                decrement();
            }
        }
    }

	GameObject ready;
	GameObject go;
	float showTimer;
	bool readyShown;
	bool goShown;
	bool initialBallSpeedSet;
	GameObject redWins;
	GameObject yellowWins;
	GameObject greenWins;
	GameObject blueWins;


    /// <summary>
    /// Stops at 1, so the game-over check in Update, which tests for exactly 1, keeps matching.
    /// </summary>
    private void decrement() {
        if (numPlayersLeft != 1) {
            numPlayersLeft--; 
        }
    }

    /// <summary>
    /// Pins the ball almost still on each call; showTimer adds Time.fixedDeltaTime per call, and
    /// once it reaches 3 the ready phase ends.
    /// </summary>
    private void showReady() {
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		if (rb) {
			rb.velocity = new Vector2(.000000001f, .00000001f);
		}

		float timeToShow = 3.0f;

		if (showTimer < timeToShow) {
			go.SetActive(false);
			ready.SetActive(true);
			showTimer += Time.fixedDeltaTime;
		} else {
			readyShown = true;
			ready.SetActive(false);
		}
	}

	/// <summary>
	/// showTimer is not reset after the ready phase, so this runs from 3 up to 6, then hides the
	/// text and launches the ball.
	/// </summary>
	private void showGo() {

		float timeToShow = 6.0f;
		
		if (showTimer < timeToShow) {
			go.SetActive(true);
			showTimer += Time.fixedDeltaTime;
		} else {    
			goShown = true;
			go.SetActive(false);
			initBall();
		}
	}

	/// <summary>
	/// Sets a unit-length velocity 30 to 60 degrees off an axis in a random quadrant. Example: a
	/// draw of pi/4 in quadrant 1 gives 3pi/4, so (sin, cos) = (0.71, -0.71), heading right and
	/// down. On the next Update initBall runs again and setMinimumBallSpeed scales it to 10.
	/// </summary>
	private void initBall() {
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		
		float MIN_ANGLE = Mathf.PI / 6;
		float MAX_ANGLE = Mathf.PI / 3.0f;
		
		float angle = Random.Range (MIN_ANGLE, MAX_ANGLE); //takes random angle between Pi/6 and Pi/3
		// Integer Range excludes its top, so 4 gives quadrants 0 to 3.
		int quadrant = Random.Range (0, 4); //randomize quadrant
		angle = angle + quadrant * Mathf.PI / 2; 
		
		rb.velocity = new Vector2(Mathf.Sin(angle), Mathf.Cos(angle));
	} 

	/// <summary>
	/// Keeps the direction and sets the length to 10: (3, 4), of length 5, becomes (6, 8).
	/// </summary>
	private void setMinimumBallSpeed() {
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		
		float magnitude = rb.velocity.magnitude;
		
		if (magnitude != MINIMUM_VELOCITY_MAGNITUDE) {
			float velocityX = rb.velocity.x;
			float velocityY = rb.velocity.y;
			
			velocityX = (MINIMUM_VELOCITY_MAGNITUDE * velocityX) / magnitude;
			velocityY = (MINIMUM_VELOCITY_MAGNITUDE * velocityY) / magnitude;
			
			rb.velocity = new Vector2(velocityX, velocityY);
		}
	}
	bool isBallHeld;

	/// <summary>
	/// Freezes the ball on the shield's face: isBallHeld blocks collision speed changes, the trail
	/// is hidden, and the sprite switches to the held entry for that color.
	/// </summary>
	public void ballHeld(string playerColor, float x, float y) {
		isBallHeld = true;

		TrailRenderer trail = GetComponent<TrailRenderer>();
		trail.enabled = false;

		gameObject.transform.position = positionHeldBall(playerColor, x, y);

		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		rb.velocity = new Vector2(0, 0);

		SpriteRenderer renderer = GetComponent<SpriteRenderer>();

		renderer.sprite = sprites[colorIndex(playerColor) + 1]; 
	}

	/// <summary>
	/// Places the ball on the shield face again and gives it the throw velocity. ballNudge then
	/// stays set, so Update keeps adding this player's input as force until the next collision
	/// clears it.
	/// </summary>
	public void ballRelease(string playerColor, float x, float y){
		isBallHeld = false;

		TrailRenderer trail = GetComponent<TrailRenderer>();
		trail.enabled = true;

		gameObject.transform.position = positionHeldBall(playerColor, x, y);
		
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		rb.velocity = throwBall(playerColor, x, y);

		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
		
		renderer.sprite = sprites[colorIndex(playerColor)]; 
        ballNudge = true;
        ballNudgeColor = playerColor;
	}

	/// <summary>
	/// Throws at speed 20 away from the shield's face. Horizontal stretches throw straight along y,
	/// vertical ones straight along x, and the angled stretch turns the vector by the shield's z
	/// rotation: blue at 45 degrees gives about (14.1, -14.1). The x and y ranges follow the same
	/// tracks as the shield rules.
	/// </summary>
	private Vector2 throwBall(string playerColor, float x, float y) {
		if (playerColor.Equals("BlueShield")) {
			if (x <= -5) {
				return new Vector2(0, -2 * MINIMUM_VELOCITY_MAGNITUDE);
			} else if ((x > -5 && x < -3) || (x == -3 && y < 3)) {
				GameObject blueShield = GameObject.FindWithTag("BlueShield");
				float angle = blueShield.transform.eulerAngles.z * Mathf.PI / 180;
				float yVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Cos(angle);
				float xVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Sin(angle);
				return new Vector2(xVel, -yVel);
			} else {
				return new Vector2(2 * MINIMUM_VELOCITY_MAGNITUDE, 0);
			}
		} else if (playerColor.Equals("RedShield")) {
			if (x >= 5) {
				return new Vector2(0, -2 * MINIMUM_VELOCITY_MAGNITUDE);
			} else if ((x < 5 && x > 3) || (x == 3 && y < 3)) {
				GameObject redShield = GameObject.FindWithTag("RedShield");
				float angle = -redShield.transform.eulerAngles.z * Mathf.PI / 180;
				float yVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Cos(angle);
				float xVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Sin(angle);
				return new Vector2(-xVel, -yVel);  
			} else {
				return new Vector2(-2 * MINIMUM_VELOCITY_MAGNITUDE, 0);
			}
		} else if (playerColor.Equals("YellowShield")) {
			if (x <= -5) {
				return new Vector2(0, 2 * MINIMUM_VELOCITY_MAGNITUDE);
			} else if ((x > -5 && x < -3) || (x == -3 && y > -3)) {
				GameObject yellowShield = GameObject.FindWithTag("YellowShield");
				float angle = -yellowShield.transform.eulerAngles.z * Mathf.PI / 180;
				float yVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Cos(angle);
				float xVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Sin(angle);
				return new Vector2(xVel, yVel);
			} else {
				return new Vector2(2 * MINIMUM_VELOCITY_MAGNITUDE, 0);
			}
		} else if (playerColor.Equals("GreenShield")) {
			if (x >= 5) {
				return new Vector2(0, 2 * MINIMUM_VELOCITY_MAGNITUDE);
			} else if ((x < 5 && x > 3) || (x == 3 && y > -3)) {
				GameObject greenShield = GameObject.FindWithTag("GreenShield");
				float angle = greenShield.transform.eulerAngles.z * Mathf.PI / 180;
				float yVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Cos(angle);
				float xVel = 2 * MINIMUM_VELOCITY_MAGNITUDE * Mathf.Sin(angle);
				return new Vector2(-xVel, yVel);
			} else {
				return new Vector2(-2 * MINIMUM_VELOCITY_MAGNITUDE, 0);
			}
		} else {
			Debug.Log ("throwing ball at default velocity vector.");
			return new Vector2(x, y);
		}

	}
	/// <summary>
	/// Offsets the ball 0.125 off the face, or ANGLE_INC on both axes on the angled stretch.
	/// Example: blue at (-4, 2) puts the ball at about (-3.912, 1.912).
	/// </summary>
	private Vector2 positionHeldBall(string playerColor, float x, float y) {
		float SHIELD_SIZE_ON_FACE = 0.5f / 4;

        if (playerColor.Equals("BlueShield")) {
			if (x < -5) { 
				return new Vector2(x, y - SHIELD_SIZE_ON_FACE);
			} else if (x >= -5 && x < -3) {
				return new Vector2(x + ANGLE_INC, y - ANGLE_INC);
			} else {
				return new Vector2(x + SHIELD_SIZE_ON_FACE, y);
			}
		}
		else if (playerColor.Equals("RedShield")) {
			if (x > 5) { 
				return new Vector2(x, y - SHIELD_SIZE_ON_FACE);
			} else if (x <= 5 && x > 3) {
				return new Vector2(x - (ANGLE_INC), y - (ANGLE_INC));
			} else {
				return new Vector2(x - SHIELD_SIZE_ON_FACE, y);
			}
		}
		else if (playerColor.Equals("YellowShield")) {
			if (x < -5) { 
				return new Vector2(x, y + SHIELD_SIZE_ON_FACE);
			} else if (x >= -5 && x < -3) {
				return new Vector2(x + ANGLE_INC, y + ANGLE_INC);
			} else {
				return new Vector2(x + SHIELD_SIZE_ON_FACE, y);
			}
		}
		else if (playerColor.Equals("GreenShield")) {
			if (x > 5) { 
				return new Vector2(x, y + SHIELD_SIZE_ON_FACE);
			} else if (x <= 5 && x > 3) {
				return new Vector2(x - ANGLE_INC, y + ANGLE_INC);
			} else {
				return new Vector2(x - SHIELD_SIZE_ON_FACE, y);
			}
		} else {
			Debug.Log("Setting held ball to default position.");
			return new Vector2(x, y);
		}
	}
	
	/// <summary>
	/// The phases run strictly in order, guarded by readyShown, goShown and initialBallSpeedSet, so
	/// each runs its course once per scene load.
	/// </summary>
	void Update() {
		if (!readyShown) {
			showReady();
		} else if (!goShown) {
			showGo();
		} else {
			if (!initialBallSpeedSet) {
				initialBallSpeedSet = true;
				
				initBall();
				setMinimumBallSpeed();
			}

            if (ballNudge) { //called if the ball is nudged within the same frame that it is released from a shield
                nudge();
            }

			//game over code
			if (numPlayersLeft == 1) {
				// The ball is stopped on every Update and the winner text stays up; after more
				// than 4 of accumulated time the setup scene loads.
				Rigidbody2D rb = GetComponent<Rigidbody2D>();
				rb.velocity = new Vector2(0, 0);
				gameOverTime += Time.fixedDeltaTime;
				if (!redHit) {
					redWins.SetActive(true);
				} else if (!blueHit) {
					blueWins.SetActive(true);
				} else if (!yellowHit) {
					yellowWins.SetActive(true);
				} else if (!greenHit) {
					greenWins.SetActive(true);
				}

				if (gameOverTime > 4) {
					Application.LoadLevel("GameSetup");
				}


			}
			// Holding the two buttons past 15 of accumulated time returns to the setup scene;
			// letting go resets the count.
			if (GameSetupScript.twoButtons()){
				if (exitTime > 15){
					Application.LoadLevel("GameSetup");
				}
				else{
					exitTime += Time.fixedDeltaTime;
				}
			}
			else{
				exitTime = 0;
			}
		}
	}

    //used to increase ball speed when nudged
    private Vector2 getNudge(TinderBox.Players player) {
        int magnitude = 25; //chosen by fiat 
        // Diagonals give each axis 25 / sqrt(2), so they have a length of 25 too.
        float newMagnitude = magnitude / Mathf.Sqrt(2);
        Vector2 vector = new Vector2(0,0);
        // Diagonals are tested before single directions, so Up with Left gives about (-17.7, 17.7)
        // rather than (0, 25); with nothing pressed the zero vector adds no force.
        if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Up) && TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Left)) {
            vector = new Vector2(-newMagnitude, newMagnitude);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Up) && TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Right)) {
            vector = new Vector2(newMagnitude, newMagnitude);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Down) && TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Left)) {
            vector = new Vector2(-newMagnitude, -newMagnitude);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Down) && TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Right)) {
            vector = new Vector2(newMagnitude, -newMagnitude);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Up)) {
            vector = new Vector2(0,magnitude);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Down)) {
            vector = new Vector2(0,-magnitude);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Left)) {
            vector = new Vector2(-magnitude, 0);
        } else if (TinderBox.TinderBoxAPI.ControlState(player, TinderBox.Controls.Right)) {
            vector = new Vector2(magnitude, 0);
        }
        return vector;
    }

    /// <summary>
    /// Color of the last shield to release the ball; it picks whose input nudges it.
    /// </summary>
    string ballNudgeColor = "BlueShield";
    /// <summary>
    /// Blue maps to Player1, red to Player2, yellow to Player3 and green to Player4; a color
    /// outside these four adds no force.
    /// </summary>
    private void nudge() {
        
        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        

        if (ballNudgeColor.Equals("BlueShield")) {
            rb.AddForce(getNudge(TinderBox.Players.Player1));
            return;
        }
        else if (ballNudgeColor.Equals("RedShield")) {
            rb.AddForce(getNudge(TinderBox.Players.Player2));
            return;
        }
        else if (ballNudgeColor.Equals("YellowShield")) {

            rb.AddForce(getNudge(TinderBox.Players.Player3));
            return;
        }
        else if (ballNudgeColor.Equals("GreenShield")) {
            rb.AddForce(getNudge(TinderBox.Players.Player4));
            return;
        }
   }
}

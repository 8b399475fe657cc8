using UnityEngine;

public class BrickControllerScript : MonoBehaviour {
	/// <summary>
	/// The cooldown is static, so one brick hit blocks every brick from breaking for 10 seconds.
	/// </summary>
	public static float brickCooldownElapsed;

	public static bool onBrickCooldown = false;
	// The one brick that advances the shared timer, so it counts once per physics step.
	private static BrickControllerScript timerBrick;
	public Sprite[] greenBricks;
    public Sprite[] redBricks;
    public Sprite[] yellowBricks;
    public Sprite[] blueBricks;

    private void OnCollisionEnter2D(Collision2D collision) {
        if (!onBrickCooldown) {
			this.gameObject.GetComponent<AudioSource>().Play();
			onBrickCooldown = true;
            BoxCollider2D boxCollider = this.gameObject.GetComponent<BoxCollider2D>();
            // A broken brick stays collider-less and hidden; the cooldown never re-enables it.
            boxCollider.enabled = false;
			
			SpriteRenderer renderer = this.gameObject.GetComponent<SpriteRenderer>(); 
			renderer.enabled = false; 

        }
    }
	
	void Start () {
		// The newest brick takes the timer, so a cooldown carried into a new match still ends.
		timerBrick = this;
	}

	void FixedUpdate () {
		if (onBrickCooldown && timerBrick == this) {
			brickCooldownElapsed += Time.fixedDeltaTime;
			if (brickCooldownElapsed > 10) {
				brickCooldownElapsed = 0;
				onBrickCooldown = false;
			}
		}
	}
}

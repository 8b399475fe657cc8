using UnityEngine;

/// <summary>
/// Setup screen. Each seat joins with Button4 as a bot or Button5 as a human, and "Main" loads once
/// all four have joined. The static use*Bot flags are what the shield controllers read during the
/// match.
/// </summary>
public class GameSetupScript : MonoBehaviour {

	//boolean to remember if each player has pressed the target button
	private bool player1Ready;
	private bool player2Ready;
	private bool player3Ready;
	private bool player4Ready;

	//gameObjects for each target and blocking square
	private GameObject targetBlue;
	private GameObject targetRed;
	private GameObject targetYellow;
	private GameObject targetGreen;
	private GameObject joinOrBotBlue;
	private GameObject joinOrBotRed;
	private GameObject joinOrBotYellow;
	private GameObject joinOrBotGreen;

	//deciding if we are human or bot
	private GameObject blueHuman;
	private GameObject blueBot;
	/// <summary>
	/// Static, so the choice survives the scene change to "Main". Start resets it on every visit to
	/// this screen.
	/// </summary>
	public static bool useBlueBot = false;
	private GameObject redHuman;
	private GameObject redBot;
	private GameObject yellowHuman;
	private GameObject yellowBot;
	private GameObject greenHuman;
	private GameObject greenBot;
	public static bool useRedBot;
	public static bool useYellowBot;
	public static bool useGreenBot;

	//quit button timer
	public float exitTime;

	/// <summary>
	/// Static, so IsReady is sent at most once per run even when this scene is loaded again.
	/// </summary>
	private static bool tbReadyCalled;
	public static bool TBEnabled = false;

	/// <summary>
	/// FindWithTag only returns active objects, so each lookup must come before that object is
	/// deactivated.
	/// </summary>
	void Start() {
		//blue player
		this.player1Ready = false;
		this.targetBlue = GameObject.FindWithTag("TargetBlue");
		this.joinOrBotBlue = GameObject.FindWithTag("Join-or-Bot_Blue");
		this.targetBlue.SetActive(false);
		this.player2Ready = false;
		this.targetRed =  GameObject.FindWithTag("TargetRed");
		this.joinOrBotRed = GameObject.FindWithTag("Join-or-Bot_Red");
		this.targetRed.SetActive(false);
		this.player3Ready = false;
		this.targetYellow = GameObject.FindWithTag("TargetYellow");
		this.joinOrBotYellow = GameObject.FindWithTag("Join-or-Bot_Yellow");
		this.targetYellow.SetActive(false);
		this.player4Ready = false;
		this.targetGreen = GameObject.FindWithTag("TargetGreen");
		this.joinOrBotGreen = GameObject.FindWithTag("Join-or-Bot_Green");
		this.targetGreen.SetActive(false);

		//blue player decide if human or AI
		blueHuman = GameObject.FindWithTag("BlueHuman");
		blueBot = GameObject.FindWithTag("BlueBot");
		blueHuman.SetActive(false);
		blueBot.SetActive(false);
		useBlueBot = false;

		//red player decide if human or AI
		redHuman = GameObject.FindWithTag("RedHuman");
		redBot = GameObject.FindWithTag("RedBot");
		redHuman.SetActive(false);
		redBot.SetActive(false);
		useRedBot = false;

		//green player decide if human or AI
		greenHuman = GameObject.FindWithTag("GreenHuman");
		greenBot = GameObject.FindWithTag("GreenBot");
		greenHuman.SetActive(false);
		greenBot.SetActive(false);
		useGreenBot = false;

		//yellow player decide if human or AI
		yellowHuman = GameObject.FindWithTag("YellowHuman");
		yellowBot = GameObject.FindWithTag("YellowBot");
		yellowHuman.SetActive(false);
		yellowBot.SetActive(false);
		useYellowBot = false;

		//tell tinderbox that game is ready
		if (!tbReadyCalled) {
			if (TBEnabled) {
				TinderBox.TinderBoxAPI.IsReady ();
			}
			tbReadyCalled = true;
		}
	}

	/// <summary>
	/// Both buttons must be on the same seat. Button3 on one seat and Button4 on another does not
	/// count.
	/// </summary>
	public static bool twoButtons() {
		//tells us if two buttons are pressed by any player
		return (TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player1, TinderBox.Controls.Button3) &&
		        TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player1, TinderBox.Controls.Button4)) ||
			(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player2, TinderBox.Controls.Button3) &&
			 TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player2, TinderBox.Controls.Button4))||
			(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player3, TinderBox.Controls.Button3) &&
			 TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player3, TinderBox.Controls.Button4)) ||
			(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Button3) &&
			 TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Button4));
	}

	void Update () {
		//if all have pressed their targets, go to main scene
		if(player1Ready && player2Ready && player3Ready && player4Ready) {
			// This check runs before this frame's joins, so the load happens on the frame after
			// the fourth seat joins.
			Application.LoadLevel ("Main");
		}
		//if two buttons are pressed, increment the counter for quit timer
		if(twoButtons()) {
			// Quits after the pair has been held for more than 5 s without a break, since any
			// release resets exitTime to 0. Past 5 s the timer stops growing and the quit call
			// repeats every frame while the pair is held.
			if(exitTime > 5.0f) {
				//quit
				if (TBEnabled) {
					TinderBox.TinderBoxAPI.GameOver();
				}
				else {
					Application.Quit();
				}
			}
			else {
				//increment timer
				exitTime += Time.deltaTime;
			}
		}
		else {
			//reset timer
			exitTime = 0.0f;
		}
		//wait for player 1 button 4
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player1, TinderBox.Controls.Button4) && player1Ready == false) {
			player1Ready = true;
			blueBot.SetActive(true);
			useBlueBot = true;
			this.joinOrBotBlue.SetActive(false);
			this.targetBlue.SetActive(true);
		}
		//wait for player 1 button 5
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player1, TinderBox.Controls.Button5) && player1Ready == false) {
			player1Ready = true;
			blueHuman.SetActive(true);
			this.joinOrBotBlue.SetActive(false);
			this.targetBlue.SetActive(true);
		}
		//wait for player 2 button 4
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player2, TinderBox.Controls.Button4) && player2Ready == false) {
			player2Ready = true;
			redBot.SetActive(true);
			useRedBot = true;
			this.joinOrBotRed.SetActive(false);
			this.targetRed.SetActive(true);
		}
		//wait for player 2 button 5
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player2, TinderBox.Controls.Button5) && player2Ready == false) {
			player2Ready = true;
			redHuman.SetActive(true);
			this.joinOrBotRed.SetActive(false);
			this.targetRed.SetActive(true);
		}
		//wait for player 3 button 4
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player3, TinderBox.Controls.Button4) && player3Ready == false) {
			player3Ready = true;
			yellowBot.SetActive(true);
			useYellowBot = true;
			this.joinOrBotYellow.SetActive(false);
			this.targetYellow.SetActive(true);
		}
		//wait for player 3 button 5
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player3, TinderBox.Controls.Button5) && player3Ready == false) {
			player3Ready = true;
			yellowHuman.SetActive(true);
			this.joinOrBotYellow.SetActive(false);
			this.targetYellow.SetActive(true);
		}
		//wait for player 4 button 4
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Button4) && player4Ready == false) {
			player4Ready = true;
			greenBot.SetActive(true);
			useGreenBot = true;
			this.joinOrBotGreen.SetActive(false);
			this.targetGreen.SetActive(true);
		}
		//wait for player 4 button 5
		if(TinderBox.TinderBoxAPI.ControlState(TinderBox.Players.Player4, TinderBox.Controls.Button5) && player4Ready == false) {
			player4Ready = true;
			greenHuman.SetActive(true);
			this.joinOrBotGreen.SetActive(false);
			this.targetGreen.SetActive(true);
		}
	}
}

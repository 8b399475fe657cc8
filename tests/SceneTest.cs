using System;
using System.IO;
using System.Linq;
using TinderBox;
using UnityEngine;
using Xunit;

// The engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example afresh in GameSetup, with nothing held and its output caught.
public abstract class SceneTest {
	readonly StringWriter output = new StringWriter();
	protected Host host;

	protected SceneTest() {
		ReleaseAll();
		Application.levelRequested = null;
		Application.quitRequested = false;
		TinderBoxAPI.gameOver = false;
		BrickControllerScript.onBrickCooldown = false;
		BrickControllerScript.brickCooldownElapsed = 0;
		Console.SetOut(output);
		host = new Host(false, 1280, 800);
	}

	protected static void ReleaseAll() {
		for (int seat = 0; seat < 4; seat++) {
			Input.SetAxis("Horizontal" + (seat + 1), 0);
			foreach (Controls control in Enum.GetValues<Controls>()) {
				TinderBoxAPI.SetControl(seat, control, false);
			}
		}
	}

	protected void Do(params string[] lines) {
		foreach (string line in lines) {
			host.Execute(line);
		}
	}

	// Joins the seats (4 for a bot, 5 for a human) and loads Main; with play, the ball is let go.
	protected void StartMatch(string buttons = "5555", bool play = false) {
		for (int seat = 1; seat <= 4; seat++) {
			Do("press " + seat + " Button" + buttons[seat - 1]);
		}
		Do("run 2");
		ReleaseAll();
		if (play) {
			Do("run 310");
		}
	}

	protected GameObject Get(string name) {
		return host.Find(name);
	}

	protected Vector2 Velocity {
		get { return Get("Ball").GetComponent<Rigidbody2D>().velocity; }
	}

	protected string Sprite(string name) {
		SpriteRenderer renderer = Get(name).GetComponent<SpriteRenderer>();
		return renderer.enabled ? renderer.sprite.name : "hidden";
	}

	protected int Count(string line) {
		return output.ToString().Split('\n').Count(printed => printed == line);
	}
}

using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest {
	[Fact]
	public void SeatsJoinAsBotsOrHumansAndMainLoadsAfterTheFourth() {
		Do("press 1 Button4", "press 2 Button5", "run 1", "press 1 Button5", "run 1");
		Assert.True(GameSetupScript.useBlueBot);
		Assert.False(GameSetupScript.useRedBot);
		Assert.True(Get("BlueBot").activeSelf);
		// A seat that has joined does not join again.
		Assert.False(Get("BlueHuman").activeSelf);
		Assert.True(Get("RedHuman").activeSelf);
		Assert.False(Get("Join-or-Bot_Blue").activeSelf);
		Assert.True(Get("TargetBlue").activeSelf);
		Assert.True(Get("Join-or-Bot_Yellow").activeSelf);
		Assert.False(Get("TargetYellow").activeSelf);
		Do("press 3 Button5", "press 4 Button4", "run 1");
		Assert.Equal(0, Count("load Main"));
		Do("run 1");
		Assert.Equal(1, Count("load Main"));
		Assert.True(Get("Ball").activeSelf);
	}

	[Theory]
	[InlineData(false, "quit")]
	[InlineData(true, "TinderBox game over")]
	public void TwoButtonsHeldOnOneSeatFor5SecondsQuit(bool cabinet, string quit) {
		host = new Host(cabinet, 1280, 800);
		// Buttons on two seats do not count, and letting go starts the count again.
		Do("press 1 Button3", "press 2 Button4", "run 300");
		Do("press 1 Button4", "run 200", "release 1 Button4", "run 1", "press 1 Button4", "run 200");
		Assert.False(host.ended);
		Do("run 60");
		Assert.Equal(1, Count(quit));
		Assert.True(host.ended);
	}

	[Fact]
	public void TheCabinetHearsReadyOnceAndOnlyInCabinetMode() {
		FieldInfo readyCalled = typeof(GameSetupScript).GetField("tbReadyCalled", BindingFlags.NonPublic | BindingFlags.Static);
		readyCalled.SetValue(null, false);
		Do("run 1");
		readyCalled.SetValue(null, false);
		host = new Host(true, 1280, 800);
		Do("run 1");
		Application.LoadLevel("GameSetup");
		Do("run 2");
		Assert.Equal(1, Count("TinderBox ready"));
	}

	[Fact]
	public void ReadyAndGoShowBeforeTheBallLeavesAtSpeed10() {
		StartMatch();
		Do("run 140");
		Assert.True(Get("ReadyText").activeSelf);
		Assert.False(Get("GoText").activeSelf);
		Do("run 20");
		Assert.False(Get("ReadyText").activeSelf);
		Assert.True(Get("GoText").activeSelf);
		Do("run 150");
		Assert.False(Get("GoText").activeSelf);
		Assert.Equal(10, Velocity.magnitude, 3);
	}

	[Fact]
	public void TheBallStartsInAnyQuadrantAt30To60Degrees() {
		StartMatch();
		BallController ball = Get("Ball").GetComponent<BallController>();
		MethodInfo initBall = typeof(BallController).GetMethod("initBall", BindingFlags.NonPublic | BindingFlags.Instance);
		HashSet<(bool, bool)> quadrants = new HashSet<(bool, bool)>();
		for (int i = 0; i < 200; i++) {
			initBall.Invoke(ball, null);
			Assert.InRange(Math.Abs(Velocity.x), 0.49f, 0.87f);
			quadrants.Add((Velocity.x < 0, Velocity.y > 0));
		}
		Assert.Equal(4, quadrants.Count);
	}

	[Fact]
	public void BouncesColourTheBallAndKickASlowAxisUnlessItIsHeld() {
		StartMatch(play: true);
		Do("hit Ball RedShield", "hit Ball Wall1", "hit Ball Brick1");
		Assert.Equal("Ball4", Sprite("Ball"));
		Get("Ball").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 9);
		Do("hit Ball Wall2");
		Assert.True(Math.Abs(Velocity.x) > 1);
		Assert.Equal(10, Velocity.magnitude, 3);
		Do("press 1 Button1", "hit Ball BlueShield", "hit Ball Wall1");
		Assert.Equal(0, Velocity.magnitude);
	}

	[Fact]
	public void AWallHitPlaysItsSound() {
		StartMatch();
		Do("hit Ball Wall3");
		Assert.Equal(1, Count("sound Wall3 Wall3Sound"));
	}

	[Theory]
	[InlineData("Blue", false, "axis Horizontal1 1", "axis Horizontal1 -1")]
	[InlineData("Blue", true, "press 1 Up", "press 1 Down")]
	[InlineData("Red", false, "axis Horizontal2 -1", "axis Horizontal2 1")]
	[InlineData("Red", true, "press 2 Left", "press 2 Right")]
	[InlineData("Yellow", false, "axis Horizontal3 1", "axis Horizontal3 -1")]
	[InlineData("Yellow", true, "press 3 Right", "press 3 Up")]
	[InlineData("Green", false, "axis Horizontal4 -1", "axis Horizontal4 1")]
	[InlineData("Green", true, "press 4 Down", "press 4 Right")]
	public void HumanShieldsFollowTheirTracksBetweenTheEnds(string colour, bool cabinet, string toCorner, string back) {
		host = new Host(cabinet, 1280, 800);
		StartMatch();
		Transform shield = Get(colour + "Shield").transform;
		Do(toCorner, "run 14");
		Assert.InRange(Math.Abs(shield.position.x), 3.01f, 4.99f);
		Assert.InRange(shield.eulerAngles.z % 90, 1, 89);
		// A step along the corner is as long as a step along the flat run.
		Vector2 before = shield.position;
		Do("run 1");
		Assert.Equal(0.2, new Vector2(shield.position.x - before.x, shield.position.y - before.y).magnitude, 3);
		Do("run 40");
		Assert.Equal(3, Math.Abs(shield.position.x));
		Assert.InRange(Math.Abs(shield.position.y), 5, 5.21f);
		Assert.Equal(90, shield.eulerAngles.z);
		ReleaseAll();
		Do(back, "run 80");
		Assert.InRange(Math.Abs(shield.position.x), 8.98f, 9.21f);
		Assert.Equal(1, Math.Abs(shield.position.y));
		Assert.Equal(0, shield.eulerAngles.z);
	}

	[Fact]
	public void BotShieldsMoveTowardTheBall() {
		StartMatch("4444");
		Do("run 10");
		foreach (string colour in new[] { "Blue", "Red", "Yellow", "Green" }) {
			Assert.Equal(6.5, Math.Abs(Get(colour + "Shield").transform.position.x), 3);
		}
	}

	[Theory]
	[InlineData("Blue", 1, -7, 1, 0, -20)]
	[InlineData("Blue", 1, -4, 2, 14.14, -14.14)]
	[InlineData("Blue", 1, -3, 4, 20, 0)]
	[InlineData("Red", 2, 7, 1, 0, -20)]
	[InlineData("Red", 2, 4, 2, -14.14, -14.14)]
	[InlineData("Red", 2, 3, 4, -20, 0)]
	[InlineData("Yellow", 3, -7, -1, 0, 20)]
	[InlineData("Yellow", 3, -4, -2, 14.14, 14.14)]
	[InlineData("Yellow", 3, -3, -4, 20, 0)]
	[InlineData("Green", 4, 7, -1, 0, 20)]
	[InlineData("Green", 4, 4, -2, -14.14, 14.14)]
	[InlineData("Green", 4, 3, -4, -20, 0)]
	public void AHeldBallIsPinnedThenThrownAtSpeed20(string colour, int seat, int x, int y, double throwX, double throwY) {
		StartMatch(play: true);
		Do("at " + colour + "Shield " + x + " " + y, "run 1", "press " + seat + " Button1", "hit Ball " + colour + "Shield", "run 1");
		Vector3 ball = Get("Ball").transform.position;
		Assert.Equal(0.125, new Vector2(ball.x - x, ball.y - y).magnitude, 3);
		Assert.Equal(0, Velocity.magnitude);
		Assert.Equal("Ball" + (4 * seat - 3), Sprite("Ball"));
		Do("release " + seat + " Button1", "run 1");
		Assert.Equal(throwX, Velocity.x, 1);
		Assert.Equal(throwY, Velocity.y, 1);
		Assert.Equal("Ball" + (4 * seat - 4), Sprite("Ball"));
	}

	[Fact]
	public void AHeldDirectionSteersAThrownBallUntilTheNextContact() {
		StartMatch(play: true);
		Do("press 1 Button1", "hit Ball BlueShield", "run 1", "press 1 Right", "release 1 Button1", "run 1");
		Assert.Equal(0.5, Velocity.x, 3);
		Assert.Equal(-20, Velocity.y, 3);
		// A diagonal nudge changes the velocity as much as a straight one.
		Vector2 before = Velocity;
		Do("press 1 Up", "run 1");
		Assert.Equal(0.5, new Vector2(Velocity.x - before.x, Velocity.y - before.y).magnitude, 3);
		Do("hit Ball Wall1");
		before = Velocity;
		Do("run 1");
		Assert.Equal(before, Velocity);
	}

	[Fact]
	public void ATargetHitPutsItsColourOutAndTargetsSpin() {
		StartMatch(play: true);
		float spin = Get("Red").transform.eulerAngles.z;
		Do("run 1");
		Assert.Equal((spin + 10) % 360, Get("Red").transform.eulerAngles.z, 3);
		Do("hit Ball Red");
		Assert.Equal(1, Count("sound Red RedSound"));
		Assert.Equal(1, Count("particles RedTargetExplosion"));
		Assert.False(Get("RedShield").activeSelf);
		Assert.Equal("hidden", Sprite("Red"));
		Assert.False(Get("Red").GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void TheLastColourStandingWinsAndSetupLoadsAfter4Seconds() {
		StartMatch(play: true);
		Do("hit Ball Red");
		// A colour counts once, however often it is hit.
		Get("Ball").GetComponent<BallController>().decrementPlayers("Red");
		Do("hit Ball Blue", "run 1");
		Assert.False(Get("YellowWins").activeSelf);
		Do("hit Ball Yellow", "run 1");
		Assert.True(Get("GreenWins").activeSelf);
		Assert.Equal(0, Velocity.magnitude);
		Do("run 195");
		Assert.Equal(0, Count("load GameSetup"));
		Do("run 10");
		Assert.Equal(1, Count("load GameSetup"));
	}

	[Fact]
	public void TwoButtonsHeldOnOneSeatFor15SecondsLeaveTheMatch() {
		StartMatch(play: true);
		Do("press 2 Button3", "press 2 Button4", "run 740");
		Assert.Equal(0, Count("load GameSetup"));
		Do("run 20");
		Assert.Equal(1, Count("load GameSetup"));
	}

	[Fact]
	public void ABrickBreaksAndNoOtherBreaksDuringThe10SecondCooldown() {
		StartMatch();
		Do("hit Ball Brick1", "hit Ball Brick2", "run 450", "hit Ball Brick2");
		Assert.Equal(1, Count("sound Brick1 Brick1Sound"));
		Assert.Equal("hidden", Sprite("Brick1"));
		Assert.False(Get("Brick1").GetComponent<Collider2D>().enabled);
		Assert.Equal("Brick2", Sprite("Brick2"));
		Do("run 60", "hit Ball Brick2");
		Assert.Equal("hidden", Sprite("Brick2"));
	}

	[Fact]
	public void MusicLoopsOneOfItsFiveClips() {
		StartMatch();
		Do("run 1");
		AudioSource music = Get("Music").GetComponent<AudioSource>();
		Assert.True(music.loop);
		Assert.Contains(music.clip, Get("Music").GetComponent<AudioController>().clips);
		Assert.Equal(1, Count("sound Music " + music.clip.name));
	}

	[Theory]
	[InlineData(1024, 768, 0, 0.083, 1, 0.833)]
	[InlineData(1920, 1080, 0.05, 0, 0.9, 1)]
	public void TheCameraAddsBarsToKeep16By10(int width, int height, float x, float y, float rectWidth, float rectHeight) {
		host = new Host(false, width, height);
		Do("run 1");
		Rect rect = Get("Camera").GetComponent<Camera>().rect;
		Assert.Equal(new[] { x, y, rectWidth, rectHeight }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => Math.Abs(a - b) < 0.001);
	}

	[Fact]
	public void AShieldShowsItsHitSpriteWhileTouched() {
		StartMatch();
		Do("hit Ball GreenShield");
		Assert.Equal(1, Count("sound GreenShield GreenShieldSound"));
		Assert.Equal("GreenShield1", Sprite("GreenShield"));
		Do("part Ball GreenShield");
		Assert.Equal("GreenShield0", Sprite("GreenShield"));
	}
}

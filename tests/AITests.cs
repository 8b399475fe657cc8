using UnityEngine;
using Xunit;

// The bots' rules, with the ball at the centre.
public class AITests {
	[Theory]
	// On each track the flat run, the corner and the vertical run; left and right flip after the
	// flat run.
	[InlineData("BlueShield", -7, 1, AI.Move.Right)]
	[InlineData("BlueShield", -4, 2, AI.Move.Left)]
	[InlineData("BlueShield", -3, 4, AI.Move.Left)]
	[InlineData("RedShield", 7, 1, AI.Move.Left)]
	[InlineData("RedShield", 4, 2, AI.Move.Right)]
	[InlineData("RedShield", 3, 4, AI.Move.Right)]
	[InlineData("YellowShield", -7, -1, AI.Move.Right)]
	[InlineData("YellowShield", -4, -2, AI.Move.Left)]
	[InlineData("YellowShield", -3, -4, AI.Move.Left)]
	[InlineData("GreenShield", 7, -1, AI.Move.Left)]
	[InlineData("GreenShield", 4, -2, AI.Move.Right)]
	[InlineData("GreenShield", 3, -4, AI.Move.Right)]
	// A ball level with the shield, and an id that is no shield's tag, give No_Move.
	[InlineData("BlueShield", -7, 0, AI.Move.No_Move)]
	[InlineData("Ball", -7, 1, AI.Move.No_Move)]
	public void GetMoveFollowsTheTrack(string id, float x, float y, AI.Move expected) {
		Assert.Equal(expected, new AI(id).getMove(new Vector2(x, y), new Vector2(0, 0)));
	}
}

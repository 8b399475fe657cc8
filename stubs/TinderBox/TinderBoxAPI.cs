// Stand-in for the TinderBox cabinet's launcher and controls. The host holds and lets go of the
// controls; the launcher's answers to IsReady and GameOver are printed.
using System;

namespace TinderBox {
	public static class TinderBoxAPI {
		private static readonly bool[,] held = new bool[4, Enum.GetValues<Controls>().Length];
		// Set by GameOver, for the host to end the run as the launcher would.
		public static bool gameOver;

		public static void SetControl(int seat, Controls control, bool down) {
			held[seat, (int)control] = down;
		}

		public static bool ControlState(Players player, Controls control) {
			return ControlState((int)player, control);
		}

		// The seat is zero-based: 0 is Player1.
		public static bool ControlState(int seat, Controls control) {
			return held[seat, (int)control];
		}

		public static void IsReady() {
			Console.WriteLine("TinderBox ready");
		}

		public static void GameOver() {
			Console.WriteLine("TinderBox game over");
			gameOver = true;
		}
	}
}

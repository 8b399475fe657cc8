// Stand-in for the Unity engine: the components the scenes use, and the engine's static services.
// There is no physics and no renderer; sounds, particles, logs and level changes are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
	}

	public class TrailRenderer : Component {
		public bool enabled = true;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;

		public void Play() {
			Console.WriteLine("sound " + gameObject.name + " " + clip.name);
		}
	}

	public class ParticleSystem : Component {
		public void Play() {
			Console.WriteLine("particles " + gameObject.name);
		}
	}

	public class Collider2D : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
	}

	public class Collision2D {
		public Collider2D collider;

		public Collision2D(Collider2D collider) {
			this.collider = collider;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		// Mass 1: the force acts for one physics step.
		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Input {
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) {
			return axes.GetValueOrDefault(axisName);
		}

		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}
	}

	public static class Application {
		// What the scripts asked for, for the host to carry out and clear.
		public static string levelRequested;
		public static bool quitRequested;

		public static void LoadLevel(string name) {
			Console.WriteLine("load " + name);
			levelRequested = name;
		}

		public static void Quit() {
			Console.WriteLine("quit");
			quitRequested = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("log " + message);
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
	}
}

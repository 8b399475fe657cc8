// The start: a console program that does the Unity engine's part for the game's scripts. It
// builds the GameSetup and Main scenes, runs frames and carries out input lines (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TinderBox;
using UnityEngine;

public class Host {
	static readonly string[] colours = { "Blue", "Red", "Yellow", "Green" };
	// Each seat's corner: Blue top left, Red top right, Yellow bottom left, Green bottom right.
	static readonly float[] cornerX = { -1, 1, -1, 1 };
	static readonly float[] cornerY = { 1, 1, -1, -1 };
	// The walls close the gaps between the tracks: top, bottom, left and right.
	static readonly Vector2[] walls = { new Vector2(0, 6), new Vector2(0, -6), new Vector2(-10, 0), new Vector2(10, 0) };
	readonly HashSet<GameObject> started = new HashSet<GameObject>();
	public bool ended;

	// dotnet run --project example -- [--cabinet] [WIDTHxHEIGHT] < lines.txt
	public static void Main(string[] args) {
		string[] size = args.Where(arg => arg != "--cabinet").DefaultIfEmpty("1280x800").First().Split('x');
		Host host = new Host(args.Contains("--cabinet"), int.Parse(size[0]), int.Parse(size[1]));
		string line;
		while (!host.ended && (line = Console.ReadLine()) != null) {
			host.Execute(line);
		}
	}

	public Host(bool cabinet, int width, int height) {
		GameSetupScript.TBEnabled = cabinet;
		Screen.width = width;
		Screen.height = height;
		Time.deltaTime = Time.fixedDeltaTime = 0.02f;
		Load("GameSetup");
	}

	void Load(string scene) {
		GameObject.live.Clear();
		started.Clear();
		if (scene == "Main") {
			BuildMain();
		} else {
			BuildGameSetup();
		}
	}

	void BuildGameSetup() {
		Make("GameSetup").AddComponent<GameSetupScript>();
		MakeCamera();
		for (int i = 0; i < 4; i++) {
			Make("Target" + colours[i], 6 * cornerX[i], 3 * cornerY[i]);
			Make("Join-or-Bot_" + colours[i], 6 * cornerX[i], 3 * cornerY[i]);
			Make(colours[i] + "Human", 6 * cornerX[i], 2 * cornerY[i]);
			Make(colours[i] + "Bot", 6 * cornerX[i], 2 * cornerY[i]);
		}
	}

	void BuildMain() {
		GameObject ball = Make("Ball");
		Sprite[] ballSprites = Sprites("Ball", 16);
		ball.AddComponent<BallController>().sprites = ballSprites;
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<SpriteRenderer>().sprite = ballSprites[0];
		ball.AddComponent<TrailRenderer>();
		ball.AddComponent<Collider2D>();
		foreach (string text in new[] { "ReadyText", "GoText", "BlueWins", "RedWins", "YellowWins", "GreenWins" }) {
			Make(text);
		}
		MakeShield<BlueShieldController>("Blue", -7, 1);
		MakeShield<RedShieldController>("Red", 7, 1);
		MakeShield<YellowShieldController>("Yellow", -7, -1);
		MakeShield<GreenShieldController>("Green", 7, -1);
		for (int i = 0; i < 4; i++) {
			GameObject target = Make(colours[i], 8 * cornerX[i], 4 * cornerY[i]);
			target.AddComponent<TargetAnimator>();
			MakeSound(target);
			target.AddComponent<BoxCollider2D>().isTrigger = true;
			target.AddComponent<SpriteRenderer>().sprite = new Sprite(target.name + "Target");
			Make(colours[i] + "TargetExplosion", 8 * cornerX[i], 4 * cornerY[i]).AddComponent<ParticleSystem>();
		}
		for (int i = 0; i < 4; i++) {
			GameObject brick = Make("Brick" + (i + 1), 2 * cornerX[i], 2 * cornerY[i]);
			brick.AddComponent<BrickControllerScript>();
			MakeSound(brick);
			brick.AddComponent<BoxCollider2D>();
			brick.AddComponent<SpriteRenderer>().sprite = new Sprite(brick.name);
			GameObject wall = Make("Wall" + (i + 1), walls[i].x, walls[i].y);
			wall.AddComponent<BoundaryController>();
			MakeSound(wall);
			wall.AddComponent<BoxCollider2D>();
		}
		MakeCamera();
		GameObject music = Make("Music");
		music.AddComponent<AudioController>().clips = Enumerable.Range(0, 5).Select(i => new AudioClip("Music" + i)).ToArray();
		music.AddComponent<AudioSource>();
	}

	static void MakeShield<T>(string colour, float x, float y) where T : ShieldController, new() {
		GameObject shield = Make(colour + "Shield", x, y);
		Sprite[] sprites = Sprites(shield.name, 2);
		shield.AddComponent<T>().sprites = sprites;
		MakeSound(shield);
		shield.AddComponent<SpriteRenderer>().sprite = sprites[0];
		shield.AddComponent<BoxCollider2D>();
	}

	static void MakeCamera() {
		GameObject camera = Make("Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraAspect>();
	}

	// The tag is the name too.
	static GameObject Make(string name, float x = 0, float y = 0) {
		GameObject obj = new GameObject(name);
		obj.tag = name;
		obj.transform.position = new Vector2(x, y);
		return obj;
	}

	static void MakeSound(GameObject obj) {
		obj.AddComponent<AudioSource>().clip = new AudioClip(obj.name + "Sound");
	}

	static Sprite[] Sprites(string name, int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();
	}

	public void Run(int frames) {
		for (int frame = 0; frame < frames && !ended; frame++) {
			Send("Start", obj => started.Add(obj));
			Send("FixedUpdate");
			foreach (GameObject obj in GameObject.live.Where(obj => obj.activeSelf)) {
				Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
				if (body) {
					Vector3 at = obj.transform.position;
					obj.transform.position = new Vector2(at.x + body.velocity.x * Time.fixedDeltaTime, at.y + body.velocity.y * Time.fixedDeltaTime);
				}
			}
			Send("Update");
			if (Application.levelRequested != null) {
				Load(Application.levelRequested);
				Application.levelRequested = null;
			}
			ended = Application.quitRequested || TinderBoxAPI.gameOver;
		}
	}

	// Sends to the objects that are active when their turn comes.
	static void Send(string method, Func<GameObject, bool> only = null) {
		foreach (GameObject obj in GameObject.live.ToArray()) {
			if (obj.activeSelf && (only == null || only(obj))) {
				obj.SendMessage(method);
			}
		}
	}

	public void Execute(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
		case "press":
		case "release":
			TinderBoxAPI.SetControl(int.Parse(words[1]) - 1, Enum.Parse<Controls>(words[2]), words[0] == "press");
			break;
		case "axis":
			Input.SetAxis(words[1], Number(words[2]));
			break;
		case "run":
			Run(int.Parse(words[1]));
			break;
		case "hit":
		case "part":
			Contact(words[1], words[2], words[0] == "hit");
			break;
		case "at":
			GameObject obj = Find(words[1]);
			if (obj) {
				obj.transform.position = new Vector2(Number(words[2]), Number(words[3]));
			}
			break;
		case "show":
			foreach (GameObject shown in GameObject.live.Where(shown => shown.activeSelf)) {
				Console.WriteLine(Describe(shown));
			}
			break;
		default:
			Console.WriteLine("unknown verb " + words[0]);
			break;
		}
	}

	// Both get the contact; a trigger on either side makes it a trigger contact.
	void Contact(string nameA, string nameB, bool begins) {
		GameObject a = Find(nameA);
		GameObject b = Find(nameB);
		if (!a || !b) {
			return;
		}
		Collider2D colliderA = a.GetComponent<Collider2D>();
		Collider2D colliderB = b.GetComponent<Collider2D>();
		if (!colliderA || !colliderB || begins && !(a.activeSelf && b.activeSelf && colliderA.enabled && colliderB.enabled)) {
			Console.WriteLine("no contact " + nameA + " " + nameB);
		} else if (begins && (colliderA.isTrigger || colliderB.isTrigger)) {
			a.SendMessage("OnTriggerEnter2D", colliderB);
			b.SendMessage("OnTriggerEnter2D", colliderA);
		} else {
			string method = begins ? "OnCollisionEnter2D" : "OnCollisionExit2D";
			a.SendMessage(method, new Collision2D(colliderB));
			b.SendMessage(method, new Collision2D(colliderA));
		}
	}

	// Finds the object by name, active or not.
	public GameObject Find(string name) {
		GameObject obj = GameObject.live.Find(candidate => candidate.name == name);
		if (!obj) {
			Console.WriteLine("unknown object " + name);
		}
		return obj;
	}

	static string Describe(GameObject obj) {
		string text = obj.name + " " + Numbers(obj.transform.position.x, obj.transform.position.y, obj.transform.eulerAngles.z);
		SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
		if (renderer) {
			text += (renderer.enabled ? " sprite " + renderer.sprite.name : " hidden") + " colour " + Numbers(renderer.color.r, renderer.color.g, renderer.color.b, renderer.color.a);
		}
		Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
		if (body) {
			text += " velocity " + Numbers(body.velocity.x, body.velocity.y);
		}
		Collider2D collider = obj.GetComponent<Collider2D>();
		if (collider && !collider.enabled) {
			text += " collider off";
		}
		Camera camera = obj.GetComponent<Camera>();
		if (camera) {
			text += " rect " + Numbers(camera.rect.x, camera.rect.y, camera.rect.width, camera.rect.height);
		}
		return text;
	}

	static string Numbers(params float[] values) {
		return string.Join(" ", values.Select(value => value.ToString("0.00", CultureInfo.InvariantCulture)));
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}

// The host: Unity's part of the game and no more. It builds the scene (camera, BGM, the object holding
// Manager) and the prefabs that the scene and Resources/game would hold, runs frames (30 a second) and
// feeds them the input that the commands describe. The start (Program) and the tests both go through it.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	public static readonly string commands = "tap X Y | drag X1 Y1 X2 Y2 [X3 Y3 X4 Y4] | wait S | back | quit";

	// A start: the scene and its first frame.
	public static void Start()
	{
		Player.Reset();
		Screen.width = 640;
		Screen.height = 960;
		Application.platform = RuntimePlatform.Android;

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>().orthographicSize = 40;
		camera.transform.localPosition = new Vector3(0, 0, -100);
		new GameObject("BGM").AddComponent<AudioSource>();
		GameObject main = new GameObject("Main");
		main.AddComponent<AudioSource>();
		main.AddComponent<Manager>();

		Player.Prefab(Round(), "game");
		Player.Frame(new Touch[0]);
	}

	// Resources/game: Game, the count-down, the weapons' parts and the first UFO; the UFO prefabs beside it.
	static GameObject Round()
	{
		GameObject root = new GameObject("game");
		root.AddComponent<AudioSource>();
		Game game = root.AddComponent<Game>();
		GameObject count_up = Child(root, "count_up", 0, 20);
		count_up.AddComponent<Renderer>();
		game.count_up = count_up.AddComponent<ParticleSystem>();
		game.mover_default = Child(root, "mover_default", 0, 0).transform;
		game.catcher_arm_l = Child(root, "catcher_arm_l", 0, 0);
		game.catcher_arm_l.AddComponent<Renderer>();
		game.catcher_arm_r = Child(root, "catcher_arm_r", 0, 0);
		game.catcher_arm_r.AddComponent<Renderer>();
		game.thunder_audio = Child(root, "thunder_audio", 0, 0);
		game.thunder_audio.AddComponent<AudioSource>();
		game.catcher_audio = Child(root, "catcher_audio", 0, 0);
		game.catcher_audio.AddComponent<AudioSource>();
		game.prefab = Ufo(10, 2);
		game.prefab_mini = Ufo(1, 2);
		game.prefab_big = Ufo(30, 1.2f);
		Player.Prefab(game.prefab.gameObject);
		Player.Prefab(game.prefab_mini.gameObject);
		Player.Prefab(game.prefab_big.gameObject);
		game.mover[0] = Ufo(10, 2);
		game.mover[0].transform.parent = root.transform;
		game.mover[0].alien_manager.game = game;
		return root;
	}

	// A UFO (collider named "ufo"), its smoke, the AlienManager's targets and speech, and its aliens in rows of five.
	static Mover Ufo(int alien_max, float scale)
	{
		GameObject root = new GameObject("mover");
		root.AddComponent<AudioSource>();
		Mover mover = root.AddComponent<Mover>();
		mover.FRONT_SCALE = 0.3f;
		Child(root, "ufo", 0, 6).AddComponent<BoxCollider>().size = new Vector3(12, 4, 4);
		mover.smoke = Child(root, "smoke", 0, 6).AddComponent<ParticleSystem>();
		GameObject aliens = Child(root, "aliens", 0, -8);
		aliens.AddComponent<AudioSource>();
		AlienManager manager = aliens.AddComponent<AlienManager>();
		mover.alien_manager = manager;
		manager.ALIEN_MAX = alien_max;
		for (int i = 0; i < manager.targets.Length; i++)
		{
			manager.targets[i] = Child(root, "target_" + i, i * 3 - 7.5f, -8).transform;
		}
		manager.center = Child(root, "center", 0, -8).transform;
		if (alien_max == 30) manager.target = manager.targets[3];
		for (int i = 0; i < manager.speech.Length; i++)
		{
			GameObject speech = Child(root, "speech_" + i, i * 8 - 8, 0);
			speech.AddComponent<ParticleSystem>();
			speech.AddComponent<Renderer>();
			manager.speech[i] = speech.AddComponent<Speech>();
		}
		int columns = Math.Min(alien_max, 5), rows = alien_max / columns;
		for (int i = 0; i < alien_max; i++)
		{
			GameObject body = Child(aliens, "alien_" + i, (i % columns - (columns - 1) / 2f) * 2.4f, ((rows - 1) / 2f - i / columns) * 3.2f);
			body.AddComponent<BoxCollider>().size = new Vector3(2.4f, 3.2f, 1);
			Alien alien = body.AddComponent<Alien>();
			alien.ID = i;
			alien.image = Child(body, "image", 0, 0);
			alien.image.AddComponent<Renderer>();
		}
		root.transform.localScale = new Vector3(scale, scale, scale);
		return mover;
	}

	static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
		return child;
	}

	// Runs one command, then a frame more; false once the app has quit. Points are screen pixels from the top left.
	public static bool Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = Array.ConvertAll(words.Length > 1 ? words[1..] : new string[0], word => float.Parse(word, CultureInfo.InvariantCulture));
		switch (words.Length > 0 ? words[0] : "")
		{
			case "tap" when numbers.Length == 2:
				Touch(new[] { numbers[0], numbers[1], numbers[0], numbers[1] }, 0);
				break;
			case "drag" when numbers.Length == 4 || numbers.Length == 8:
				Touch(numbers, 5);
				break;
			case "wait" when numbers.Length == 1:
				for (int i = 0; i < Math.Round(numbers[0] * 30); i++) Player.Frame(new Touch[0]);
				break;
			case "back" when numbers.Length == 0:
				Player.Frame(new Touch[0], true);
				break;
			case "quit" when numbers.Length == 0:
				Application.Quit();
				break;
			default:
				throw new FormatException();
		}
		if (!Player.quit) Player.Frame(new Touch[0]);
		return !Player.quit;
	}

	// Each finger (four numbers: from, to) goes down, moves there in that many frames, and lifts.
	static void Touch(float[] points, int moves)
	{
		for (int step = 0; step <= moves + 1; step++)
		{
			float along = Math.Min(step, moves) / (float)Math.Max(moves, 1);
			Touch[] touches = new Touch[points.Length / 4];
			for (int finger = 0; finger < touches.Length; finger++)
			{
				float x = points[finger * 4] + (points[finger * 4 + 2] - points[finger * 4]) * along;
				float y = points[finger * 4 + 1] + (points[finger * 4 + 3] - points[finger * 4 + 1]) * along;
				touches[finger].fingerId = finger;
				touches[finger].position = new Vector2(x, Screen.height - y);
				touches[finger].phase = step == 0 ? TouchPhase.Began : step > moves ? TouchPhase.Ended : TouchPhase.Moved;
			}
			Player.Frame(touches);
		}
	}

	// What the last frame drew, then every UFO and alien on screen, in pixels from the top left.
	public static string State()
	{
		StringBuilder text = new StringBuilder();
		foreach ((Texture texture, Rect rect, Color color) in Player.drawn)
		{
			string alpha = color.a < 1 ? string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", color.a) : "";
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "draw {0} at {1:0},{2:0} size {3:0}x{4:0}{5}", texture.name, rect.x, rect.y, rect.width, rect.height, alpha));
		}
		foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(Mover)))
		{
			Mover mover = (Mover)found;
			Point(text, "ufo " + mover.UFO_ID, mover.transform.Find("ufo").position);
		}
		foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(Alien)))
		{
			Alien alien = (Alien)found;
			Point(text, "alien " + alien.UFO_ID + " " + alien.ID + (alien.putting ? " lifted" : ""), alien.transform.position);
		}
		return text.ToString();
	}

	static void Point(StringBuilder text, string what, Vector3 position)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(position);
		if (point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height)
		{
			text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} at {1:0},{2:0}", what, point.x, Screen.height - point.y));
		}
	}
}

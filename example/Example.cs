// Does Unity's part for Pop Don't Stop: builds each scene from code as Unity would load it, with placeholder objects
// for the art, runs the frames (480x800, 30 a second), hands over the typed touches and prints what is on the screen:
// each GUIText, each label and button drawn, and each sprite with its place in pixels from the top-left.
using System.Globalization;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Reads commands until input ends, printing the screen after each accepted command and a usage
	/// line after any other.
	/// </summary>
	public static void Main()
	{
		Boot();
		Print();
		for (string line; (line = System.Console.ReadLine()) != null; )
		{
			if (Step(line))
				Print();
			else
				System.Console.WriteLine("usage: tap X Y | drag DY | wait S");
		}
	}

	public static void Boot()
	{
		Screen.width = 480;
		Screen.height = 800;
		// Each Application.Frame advances Time.time by this fixed step, so S seconds of waiting is
		// S*30 frames.
		Time.deltaTime = 1 / 30F;
		// A scene's builder runs only when LoadLevel names it, after Frame has cleared the old
		// scene's objects.
		Application.scenes["Main_scene"] = MainScene;
		Application.scenes["Game_scene"] = GameScene;
		Application.scenes["Score_scene"] = ScoreScene;
		Application.scenes["Info_scene"] = InfoScene;
		// Boot can run again on the same static engine, as the tests do; the global object
		// survives scene loads once its Start has run, so it is made only once.
		if (GameObject.Find("Global_object") == null)
		{
			GameObject global = new GameObject("Global_object");
			global.AddComponent<Global_script>();
			global.AddComponent<GoogleAnalytics>();
		}
		// LoadLevel takes effect at the end of a frame: the first Frame runs the pending scripts
		// and then builds Main_scene, and the second runs Start on the new scripts, so the menu is
		// drawn before it is printed.
		Application.LoadLevel("Main_scene");
		Application.Frame();
		Application.Frame();
	}

	// tap X Y (pixels from the top-left), drag DY (pixels up), wait S (seconds); false for any other line.
	public static bool Step(string line)
	{
		// Repeated spaces are dropped, so "tap  10 20" still splits into three words.
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		float a = 0, b = 0;
		bool tap = words.Length == 3 && words[0] == "tap" && Number(words[1], out a) && Number(words[2], out b);
		bool other = words.Length == 2 && (words[0] == "drag" || words[0] == "wait") && Number(words[1], out a);
		if (!tap && !other)
			return false;
		// Touches are measured from the bottom-left, so the typed top-left y is flipped: on an
		// 800-high screen, tap 100 50 becomes (100, 750).
		if (tap)
			Application.Frame(new Touch { phase = TouchPhase.Began, position = new Vector2(a, Screen.height - b) });
		else if (words[0] == "drag")
			Application.Frame(new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width / 2, Screen.height / 2), deltaPosition = new Vector2(0, a) });
		// A tap or drag frame is followed by one empty frame; wait 1.5 runs (int)(1.5*30) = 45
		// empty frames, and a wait under 1/30 s runs none.
		for (int frame = words[0] == "wait" ? (int)(a * 30) : 1; frame > 0; frame--)
			Application.Frame();
		return true;
	}

	/// <summary>
	/// The invariant culture makes '.' the decimal point on any machine.
	/// </summary>
	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	public static void Print()
	{
		System.Console.WriteLine("== " + Application.loadedLevelName);
		foreach (GameObject o in Application.scene)
			if (o.guiText != null)
				System.Console.WriteLine(o.name + ": " + o.guiText.text);
		// GUI.drawn holds only the last frame's labels and buttons, because Frame clears it first.
		foreach (var d in GUI.drawn)
			System.Console.WriteLine($"{d.kind} \"{d.text}\" ({d.style.name}) at {d.rect.x:F0},{d.rect.y:F0} size {d.rect.width:F0}x{d.rect.height:F0}");
		foreach (GameObject o in Application.scene)
		{
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			if (sprite == null)
				continue;
			Vector2 p = ScreenPoint(o.transform.position);
			System.Console.WriteLine($"{o.name} at {p.x:F0},{p.y:F0} turn {o.transform.eulerAngles.z:F0} colour {sprite.color.r:F2},{sprite.color.g:F2},{sprite.color.b:F2}");
		}
	}

	// A place in the world as screen pixels from the top-left.
	public static Vector2 ScreenPoint(Vector3 world)
	{
		Vector3 p = world - Camera.main.transform.position;
		// A camera of size 5 on an 800-high screen gives 80 pixels per world unit; world (1, 2)
		// with the camera at the origin maps to (240+80, 400-160) = (320, 240).
		float unit = Screen.height / (2 * Camera.main.orthographicSize);
		return new Vector2(Screen.width / 2 + p.x * unit, Screen.height / 2 - p.y * unit);
	}

	/// <summary>
	/// Each call makes a new skin; the drawn labels and buttons report these style names, which the
	/// tests compare.
	/// </summary>
	static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle { name = "plain" }, new GUIStyle { name = "new" } } };

	/// <summary>
	/// With prefab set, the object stays out of Application.scene, so Find does not see it and its
	/// scripts do not run; it serves only as a template for Instantiate.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, bool prefab = false)
	{
		GameObject o = new GameObject(name, prefab);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// The camera sits at z -10 and rays run along +z, so the nearest collider is the one with the
	/// smallest z: a ball at z 0 is hit before the background at z 1.
	/// </summary>
	static void MakeCamera() => Make("Main Camera", 0, 0, -10).AddComponent<Camera>().orthographicSize = 5;

	static void MakeMenuBalls()
	{
		for (int i = 1; i <= 4; i++)
		{
			// Balls 1 and 2 sit at y 2 and balls 3 and 4 at y -2; even-numbered balls sit at x 1.5
			// and odd ones at x -1.5.
			GameObject ball = Make("MenuBall" + i + "_object", i % 2 == 0 ? 1.5F : -1.5F, i <= 2 ? 2 : -2, 0);
			ball.AddComponent<Animator>();
			ball.AddComponent<SpriteRenderer>();
			MenuBallController_script script = ball.AddComponent<MenuBallController_script>();
			script.seconds1 = 0.5F * i;
			script.seconds2 = 2;
		}
	}

	static void MainScene()
	{
		MakeCamera();
		GUIMainButtons buttons = Make("MainGUI_object", 0, 0, 0).AddComponent<GUIMainButtons>();
		buttons.w = 0.4F;
		buttons.h = 0.1F;
		buttons.skin1 = Skin();
		MakeMenuBalls();
	}

	static void GameScene()
	{
		MakeCamera();
		GameObject background = Make("Background_object", 0, 0, 1);
		// Radius 6 reaches every corner of the view, whose corner (3, 5) lies 5.83 units from the
		// centre, so a tap that misses every ball hits the background.
		background.AddComponent<SphereCollider>().radius = 6;
		background.AddComponent<Animator>();
		GameObject mark = Make("Mark_object", 0, 0, 2, true);
		mark.AddComponent<SpriteRenderer>();
		Make("ClickControl_object", 0, 0, 0).AddComponent<ClickController_script>().prefab = mark.transform;
		GameObject plusTime = Make("PlusTime_object", 0, 0, 0, true);
		plusTime.AddComponent<GUIPlusTime_script>();
		plusTime.AddComponent<Animator>();
		plusTime.AddComponent<SpriteRenderer>();
		GameObject countdown = Make("MainGUI_object", 0, 0, 0);
		countdown.AddComponent<GUIText>();
		countdown.AddComponent<GUICountdown_script>().prefab1 = plusTime.transform;
		GameObject score = Make("ScoreGUI_object", 0, 0, 0);
		score.AddComponent<GUIText>();
		score.AddComponent<GUIScore_script>();
		GameObject ball = Make("Ball_object", 0, 0, 0, true);
		ball.tag = "Ball";
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<SpriteRenderer>();
		ball.AddComponent<BallController_script>();
		Animator animator = ball.AddComponent<Animator>();
		// Setting either parameter true on a ball's Animator calls the named method on each of
		// that ball's scripts, in place of the clip's animation event.
		animator.events["isDead"] = "ballDeath";
		animator.events["destroyOnPlayerLose"] = "ballDeathOnPlayerLose";
		Make("SpawnControl_object", 0, 0, 0).AddComponent<SpawnController_script>().prefab = ball.transform;
		// Three starting balls at (-1.5, -2.5), (0, 0) and (1.5, 2.5), all inside the area where
		// new balls are spawned.
		for (int i = -1; i <= 1; i++)
			Object.Instantiate(ball.transform, new Vector3(1.5F * i, 2.5F * i, 0), Quaternion.identity);
	}

	static void ScoreScene()
	{
		MakeCamera();
		GameObject score = Make("Score_object", 0, 0, 0);
		score.AddComponent<GUIShowScore_script>().skin1 = Skin();
		GUIScoreButtons_script buttons = score.AddComponent<GUIScoreButtons_script>();
		buttons.w = 0.4F;
		buttons.h = 0.1F;
		buttons.skin1 = Skin();
	}

	static void InfoScene()
	{
		MakeCamera();
		GameObject info = Make("GUIInfo_object", 0, 0, 0);
		info.AddComponent<GUITexture>();
		GUIInfo_script script = info.AddComponent<GUIInfo_script>();
		script.myTexture = new Texture2D();
		script.skin1 = Skin();
		Make("InfoPositions_object", 0, 0, 0).AddComponent<InfoPositionManager_script>();
		MakeMenuBalls();
		// Here the object is a scene object, not a prefab, so Find sees it and it is printed as a
		// sprite.
		GameObject plusTime = Make("PlusTime_object", 0, 0, 0);
		plusTime.AddComponent<SpriteRenderer>();
		plusTime.AddComponent<Animator>();
	}
}

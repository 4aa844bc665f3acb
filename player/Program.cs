// The player: does the engine player's part. It builds the game's three levels (Menu, Main, Help)
// on the stand-in engine in stubs/, loads Menu, then runs frames by commands typed one a line and
// prints the screen as text. The art is blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Short names for the parts the builders attach: a Renderer lets Look list the object, a
	/// Collider lets the engine's overlap test report touches, and an AudioSource gives the object
	/// Play and Stop.
	/// </summary>
	static readonly Type Seen = typeof(Renderer), Solid = typeof(Collider), Sound = typeof(AudioSource);

	public static void Main(string[] args) {
		// Only the exact pair --platform NAME is read; with any other arguments the platform keeps
		// its defaults.
		if (args.Length == 2 && args[0] == "--platform") Platform(args[1]);
		PlayerPrefs.Load("PlayerPrefs.txt");
		Register();
		Engine.Load("Menu");
		string line;
		// The loop ends when a script calls Application.Quit, when input runs out (ReadLine gives
		// null) or on a line that is exactly quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line != "quit") {
			// A line with too few words throws IndexOutOfRangeException, a bad number
			// FormatException and an unknown key name ArgumentException, all SystemExceptions, so
			// the line is reported and reading goes on; an empty line has no first word and is
			// reported the same way.
			try { Command(line); }
			catch (SystemException) { Console.WriteLine("unknown command: " + line); }
		}
	}

	public static void Platform(string name) {
		// Any name but Android or iPhone counts as LinuxPlayer, while operatingSystem always takes
		// the name given, so Android gives Android OS.
		Application.platform = name == "Android" ? RuntimePlatform.Android : name == "iPhone" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.LinuxPlayer;
		SystemInfo.operatingSystem = name + " OS";
	}

	/// <summary>
	/// Must run before Engine.Load, which calls the builder stored under the level's name and
	/// throws KeyNotFoundException for a name not registered here.
	/// </summary>
	public static void Register() {
		Engine.levels["Menu"] = Menu;
		Engine.levels["Main"] = Round;
		Engine.levels["Help"] = Help;
	}

	public static void Command(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word[0]) {
		case "wait":
			// Runs round(seconds / 0.02) frames, so wait 0.5 is 25 frames.
			Engine.Run(Number(word[1]));
			break;
		case "click":
			// The point lasts one frame: the first button drawn that holds it takes it, and Frame
			// clears it at the end either way.
			Engine.click = new Vector2(Number(word[1]), Number(word[2]));
			Engine.Frame();
			break;
		// Axis and tilt change input without running a frame and stay set until a later command
		// changes them.
		case "axis":
			Input.axes[word[1]] = Number(word[2]);
			break;
		case "tilt":
			Input.acceleration = new Vector3(Number(word[1]), Number(word[2]), Number(word[3]));
			break;
		case "swipe":
			// A swipe is two frames, the touch beginning at the first x and ending at the second,
			// both at half the screen height (integer 240); touchCount goes back to 0 so later
			// frames see no touch.
			Input.touchCount = 1;
			Input.touch = new Touch { phase = TouchPhase.Began, position = new Vector2(Number(word[1]), Screen.height / 2) };
			Engine.Frame();
			Input.touch = new Touch { phase = TouchPhase.Ended, position = new Vector2(Number(word[2]), Screen.height / 2) };
			Engine.Frame();
			Input.touchCount = 0;
			break;
		case "key":
			// The key is held for one frame only; Enum.Parse throws for any name but Escape, the
			// only KeyCode here.
			Input.keys.Add(Enum.Parse<KeyCode>(word[1]));
			Engine.Frame();
			Input.keys.Clear();
			break;
		case "look":
			Look();
			break;
		default:
			throw new FormatException();
		}
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Look() {
		// GUI.drawn still holds what the last frame's OnGUI drew, so a look shows the screen as of
		// that frame.
		Console.WriteLine(Engine.level + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s, camera "
			+ string.Join(" ", Engine.objects.Where(o => o.camera != null && o.camera.enabled).Select(o => o.name + " " + o.transform.position)));
		foreach (GUI.Drawn drawn in GUI.drawn) Console.WriteLine(drawn);
		// Rotation is printed only when it differs at all from identity, since Equals compares the
		// four floats exactly.
		foreach (GameObject o in Engine.objects)
			if (o.renderer != null && o.renderer.enabled)
				Console.WriteLine(o.name + " " + o.transform.position + (o.transform.rotation.Equals(Quaternion.identity) ? "" : " " + o.transform.rotation));
	}

	static GameObject Make(string name, params Type[] parts) {
		GameObject made = new GameObject(name);
		foreach (Type part in parts) made.AddComponent(part);
		return made;
	}

	// A prefab is kept outside the level, as a template for Instantiate.
	static GameObject Prefab(string name, params Type[] parts) {
		// Taking the template out of Engine.objects keeps it out of Frame: its scripts never Start
		// or Update and its collider never touches anything, while each clone Instantiate makes
		// joins the level.
		GameObject prefab = Make(name, parts);
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static void Menu() {
		Make("MenuController", typeof(MenuController));
		Make("backMusic", typeof(backMusic), Sound);
	}

	static void Help() {
		HelpController help = (HelpController)Make("HelpController").AddComponent(typeof(HelpController));
		help.coinPf = Prefab("coinD", typeof(coinD), Seen, Solid);
		help.starPf = Prefab("starD", typeof(starD), Seen, Solid);
		// The textures are empty; their names are what Look and the tests read to tell which
		// picture a Box shows.
		help.tex1 = new Texture2D { name = "tex1" };
		help.tex2 = new Texture2D { name = "tex2" };
		help.tex3 = new Texture2D { name = "tex3" };
		help.tex4 = new Texture2D { name = "tex4" };
		help.tex5 = new Texture2D { name = "tex5" };
		help.tex6 = new Texture2D { name = "tex6" };
		help.tex7 = new Texture2D { name = "tex7" };
		Make("backMusic", typeof(backMusic), Sound);
		Make("jimenD", typeof(jimenD), Seen);
		Make("jimen2D", typeof(jimen2D), Seen);
		Make("flyingManD", typeof(flyingManD), Seen, Solid).transform.position = new Vector3(0, 3, 5);
		Make("flyingMan2D", typeof(flyingMan2D), Seen).transform.position = new Vector3(0, 3, 3.5f);
		Make("flyingMan3D", typeof(flyingMan3D), Seen).transform.position = new Vector3(0, 3, 2);
		Make("mainCameraD", typeof(mainCameraD), typeof(Camera)).transform.position = new Vector3(0, 4.5f, -3);
		Make("SEcoinD", typeof(SEcoinD), Sound);
		Make("SEstarmanD", typeof(SEstarmanD), Sound);
	}

	// cubeOn's Start reads the level that gameController's Start loads, so gameController comes first.
	static void Round() {
		gameController game = (gameController)Make("gameController").AddComponent(typeof(gameController));
		game.MainCame = Make("mainCamera", typeof(mainCamera), typeof(Camera));
		game.MainCame.transform.position = new Vector3(0, 4.5f, -3);
		game.SabCame = Make("sabCamera", typeof(sabCamera), typeof(Camera));
		game.SabCame.transform.position = new Vector3(0, 5, -8);
		game.bakuPf = Prefab("baku", typeof(baku), Seen, typeof(Rigidbody));
		game.jimenPf = Prefab("jimenDamy", Seen);
		// Instantiate copies the tag, so clones of this template can be found with
		// FindGameObjectsWithTag.
		game.jimenPf.tag = "jimenDamy";
		cubeOn obstacles = (cubeOn)Make("cubeOn").AddComponent(typeof(cubeOn));
		obstacles.cube1Pf = Prefab("cube1", typeof(cube), Seen, Solid);
		obstacles.cube2Pf = Prefab("cube2", typeof(cube), typeof(jyouge), Seen, Solid);
		obstacles.cube3Pf = Prefab("cube3", typeof(cube), Seen, Solid);
		obstacles.cube4Pf = Prefab("cube4", typeof(cube), Seen, Solid);
		obstacles.cube5Pf = Prefab("cube5", typeof(cube), Seen, Solid);
		// cube5_ gets no Collider, so the engine never reports a touch with it.
		obstacles.cube5_Pf = Prefab("cube5_", typeof(cube), typeof(kurukuru), Seen);
		obstacles.cube6Pf = Prefab("cube6", typeof(cube), Seen, Solid);
		obstacles.cube7Pf = Prefab("cube7", typeof(cube), Seen, Solid);
		obstacles.cube8Pf = Prefab("cube8", typeof(cube), typeof(yurayura), Seen, Solid);
		obstacles.cube9Pf = Prefab("cube9", typeof(cube), typeof(mawaru), Seen, Solid);
		obstacles.coinPf = Prefab("coin", typeof(coin), Seen, Solid);
		obstacles.starPf = Prefab("star", typeof(star), Seen, Solid);
		Make("flyingMan", typeof(flyingMan), Seen, Solid).transform.position = new Vector3(0, 3, 5);
		Make("flyingMan2", typeof(flyingMan2), Seen, Solid).transform.position = new Vector3(0, 3, 3.5f);
		Make("flyingMan3", typeof(flyingMan3), Seen, Solid).transform.position = new Vector3(0, 3, 2);
		Make("jimen", typeof(jimen), Seen);
		Make("jimen2", typeof(jimen2), Seen);
		Make("jimenSab", typeof(jimenSab), Seen);
		Make("jimenSab2", typeof(jimenSab2), Seen);
		Make("SEcoin", typeof(SEcoin), Sound);
		Make("SEflydown", typeof(SEflydown), Sound);
		Make("SEflyup", typeof(SEflyup), Sound);
		Make("SEstarman", typeof(SEstarman), Sound);
		Make("backMusic", typeof(backMusic), Sound);
	}
}

/*
 * Reads text commands that drive the engine by hand, setting input, prefs or the platform and
 * running frames. Start registers every scene builder before loading MainMenu, so it must run
 * before Execute. Execute splits a line into words and switches on the first word. click and drag
 * go through Find and Drag to Point, and each Point call sets the pointer and runs exactly one 60
 * Hz frame. show prints the active objects, the player's plane state and every pref.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>The commands the example reads: they set the engine's input and run its frames.</summary>
public static class Host
{
	const float Frame = 1f / 60f;

	public static void Start()
	{
		Scenes.RegisterAll();
		Engine.LoadScene("MainMenu");
	}

	public static void Execute(string line)
	{
		// Empty entries are dropped, so repeated spaces or tabs never create empty arguments, and
		// a blank line yields no words and returns at once.
		string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		try
		{
			switch (p[0])
			{
				case "scene": Engine.LoadScene(p[1]); break;
				case "pref": PlayerPrefs.SetInt(p[1], int.Parse(p[2])); break;
				case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), p[1]); break;
				case "wait": Engine.Run(Number(p[1])); break;
				// A click is a drag of zero distance over zero seconds: no Moved frames run, only
				// Began and Ended, which makes two frames.
				case "click": Drag(p[1], 0f, 0f, 0f); break;
				case "drag": Drag(p[1], Number(p[2]), Number(p[3]), Number(p[4])); break;
				case "hold":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), p[1]);
					Input.SetKey(key, true);
					Engine.Run(Number(p[2]));
					Input.SetKey(key, false);
					break;
				case "tilt": Input.acceleration = new Vector3(Number(p[1]), Number(p[2]), Number(p[3])); break;
				case "send":
					GameObject target = Find(p[1]);
					if (target == null) break;
					// With a fourth word, that word is parsed as an int and passed to the message;
					// otherwise the message carries no argument.
					if (p.Length > 3) target.SendMessage(p[2], int.Parse(p[3]));
					else target.SendMessage(p[2]);
					break;
				case "show": Show(); break;
				default: Engine.Print("unknown command: " + p[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// A missing argument (IndexOutOfRange), an unparsable number (Format) or an unknown
			// enum name (Argument, from Enum.Parse) is reported here. Any other exception
			// propagates.
			Engine.Print("bad command: " + line);
		}
	}

	/// <summary>
	/// The invariant culture means "0.5" always parses with a dot, whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The named object, active ones first; says so when there is none.</summary>
	public static GameObject Find(string name)
	{
		GameObject o = Engine.Objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (o == null) Engine.Print("no object named " + name);
		return o;
	}

	/// <summary>Presses on the object where the HUD camera sees it, moves by dx, dy pixels over the time, lets go.</summary>
	static void Drag(string name, float dx, float dy, float seconds)
	{
		GameObject o = Find(name);
		GameObject hud = GameObject.Find("CameraHUD");
		if (o == null || hud == null) return;
		BoxCollider box = o.GetComponent<BoxCollider>();
		Vector2 start = hud.GetComponent<Camera>().WorldToScreenPoint(box != null ? o.transform.TransformPoint(box.center) : o.transform.position);
		Point(TouchPhase.Began, start);
		int frames = Mathf.RoundToInt(seconds * 60f);
		// For example, with dx 120 over 0.5 s there are 30 frames, and frame i sits i/30 of the
		// way, so frame 30 is at start+120. When frames is 0 or below, the loop never runs, so no
		// division by zero happens.
		for (int i = 1; i <= frames; i++) Point(TouchPhase.Moved, start + new Vector2(dx, dy) * ((float)i / frames));
		Point(TouchPhase.Ended, start + new Vector2(dx, dy));
	}

	/// <summary>A touch on the touch platforms, the mouse elsewhere; one frame runs.</summary>
	static void Point(TouchPhase phase, Vector2 position)
	{
		Input.mousePosition = position;
		RuntimePlatform p = Application.platform;
		if (p == RuntimePlatform.Android || p == RuntimePlatform.IPhonePlayer || p == RuntimePlatform.WindowsEditor)
		{
			Input.touches = new[] { new Touch { phase = phase, position = position } };
		}
		else
		{
			// The button is held for Began and Moved and released on Ended, which gives ACT_BUTTON
			// the down, held and up transitions it checks.
			Input.SetMouseButton(phase != TouchPhase.Ended);
		}
		// The frame runs after the input is set, so components read this input during that frame.
		Engine.Frame(Frame);
	}

	static void Show()
	{
		Engine.Print("scene " + Application.loadedLevelName);
		foreach (GameObject o in Engine.Objects.Where(g => g.activeInHierarchy).ToList())
		{
			string line = "  " + o.name + " " + o.transform.position;
			TextMesh text = o.GetComponent<TextMesh>();
			if (text != null) line += " text \"" + text.text + "\"";
			Renderer r = o.GetComponent<Renderer>();
			if (r != null && r.material != null)
			{
				line += " color " + r.material.color + (r.material.mainTexture != null ? " texture " + r.material.mainTexture.name : "");
			}
			Engine.Print(line);
		}
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player != null)
		{
			BasicPlane plane = player.GetComponent<BasicPlane>();
			MoveAirplane move = plane as MoveAirplane;
			Engine.Print("player " + plane.GetType().Name + " speed " + plane.speed.ToString("F1", CultureInfo.InvariantCulture) + " throttle " + ACT_LEVER.throttle
				+ (move == null ? "" : " isLandedOnRunway " + move.isLandedOnRunway + " tagCollided " + move.tagCollided + " gameover " + move.gameover));
		}
		Engine.Print("prefs " + string.Join(", ", PlayerPrefs.All.Select(kv => kv.Key + "=" + kv.Value)));
	}
}

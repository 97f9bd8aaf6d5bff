// The example: plays the engine player's part. It builds the scenes (Scenes.cs), starts at "Loading",
// runs frames of 1/30 s and reads one command a line from standard input; see README.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Every command that moves time forward runs whole frames of this length, and wait turns
	/// seconds into a frame count with it.
	/// </summary>
	const float FrameTime = 1f / 30;
	static readonly string[] States = { "Walk", "SlowRun", "Idle", "Alert", "TalkingOnPhone", "GirlTalking", "WithGun" };

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Do(line);
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.Load("Loading");
	}

	public static void Do(string line)
	{
		// The command is the first word and rest is everything after it, trimmed. For example,
		// "drag 3 -2" gives command "drag", rest "3 -2" and numbers ["3", "-2"].
		string command = line.Trim().Split(' ')[0], rest = line.Trim().Substring(command.Length).Trim();
		string[] numbers = rest.Split(' ');
		switch (command)
		{
			case "click":
				Click(rest);
				Engine.Frame(FrameTime);
				break;
			case "key":
				// The key name is matched ignoring case. Engine.Frame clears keysDown at its end,
				// so the key counts as pressed for one frame only.
				Input.keysDown.Add(Enum.Parse<KeyCode>(rest, true));
				Engine.Frame(FrameTime);
				break;
			case "drag":
				// Engine.Frame resets mouseDown and both mouse values after the frame, so one drag
				// turns the view once.
				Input.mouseDown = true;
				Input.mouseX = Number(numbers[0]);
				Input.mouseY = Number(numbers[1]);
				Engine.Frame(FrameTime);
				break;
			case "tilt":
				// Engine.Frame does not reset the tilt, and this command runs no frame itself. The
				// tilt stays in force for every later frame until the next tilt.
				Input.acceleration = new Vector3(Number(numbers[0]), Number(numbers[1]), 0);
				break;
			case "wait":
				// Seconds are rounded to whole frames: wait 1 gives 30 frames, and wait 0.01 gives
				// none.
				for (int frames = (int)Math.Round(Number(rest) / FrameTime); frames > 0; frames--)
					Engine.Frame(FrameTime);
				break;
			case "look":
				Look();
				break;
			default:
				Console.WriteLine("commands: click NAME, key K, drag DX DY, tilt X Y, wait SECONDS, look, quit");
				break;
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The GUI elements that are active, enabled and on the screen.</summary>
	static GUIElement[] Shown()
	{
		// A page placed 2 above the screen puts a child at y 0.5 at y 2.5. This filter leaves that
		// child out until the page has slid down.
		return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUIElement>())
			.Where(e => e != null && e.enabled && e.transform.position.x >= 0 && e.transform.position.x <= 1
				&& e.transform.position.y >= 0 && e.transform.position.y <= 1).ToArray();
	}

	static GUIElement FrontAt(GUIElement[] shown, Vector3 spot)
	{
		// The element at the given position always falls inside the 0.04 box, so First finds a
		// match. A lock at z 2 over a level button at z 1 is what gets returned.
		return shown.Where(e => Math.Abs(e.transform.position.x - spot.x) < 0.04f && Math.Abs(e.transform.position.y - spot.y) < 0.04f)
			.OrderByDescending(e => e.transform.position.z).First();
	}

	/// <summary>The click lands at the button's spot, on whatever is in front there.</summary>
	static void Click(string name)
	{
		GUIElement[] shown = Shown();
		// If several shown elements have this name, the one with the highest z is used.
		GUIElement button = shown.Where(e => e.name == name).OrderByDescending(e => e.transform.position.z).FirstOrDefault();
		if (button == null)
			Console.WriteLine("no " + name + " on the screen");
		else
			FrontAt(shown, button.transform.position).SendMessage("OnMouseUpAsButton");
	}

	/// <summary>Degrees to the right and up from the view's centre to the character's body: a drag by
	/// these puts it under the scope.</summary>
	public static Vector3 Bearing(CharacterController character)
	{
		Transform view = Camera.main.transform;
		Vector3 to = character.GetComponentInChildren<Collider>().transform.position - view.position, f = view.forward;
		float right = (Mathf.Atan2(to.x, to.z) - Mathf.Atan2(f.x, f.z)) * Mathf.Rad2Deg;
		// Wraps the difference into -180 to 180. A target at 170 degrees with the view at -170
		// gives 340, which becomes -20, meaning 20 degrees to the left.
		right = right > 180 ? right - 360 : right < -180 ? right + 360 : right;
		float up = (Mathf.Atan2(to.y, Mathf.Sqrt(to.x * to.x + to.z * to.z)) - Mathf.Atan2(f.y, Mathf.Sqrt(f.x * f.x + f.z * f.z))) * Mathf.Rad2Deg;
		return new Vector3(right, up, to.magnitude);
	}

	static void Look()
	{
		GUIElement[] shown = Shown();
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("texts: " + string.Join(" | ", shown.OfType<GUIText>().Where(t => t.text != "").Select(t => t.text.Trim().Replace("\n", " / "))));
		// A button covered at its own spot by something with a higher z, such as a level under its
		// lock, is not listed.
		Console.WriteLine("buttons: " + string.Join(", ", shown.Where(e => e.GetComponent<ClickEvent>() != null && FrontAt(shown, e.transform.position) == e).Select(e => e.name)));
		foreach (CharacterController c in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<CharacterController>()))
			if (c != null && !c._animationToPlay.dead && c._animator != null)
			{
				ChracterElements wearing = c.GetComponentInChildren<ChracterElements>();
				Vector3 bearing = Bearing(c);
				Console.WriteLine(c.name + ": " + string.Join(" ", States.Where(c._animator.GetBool))
					+ ", wears " + string.Join(" ", typeof(ChracterElements).GetFields().Where(f => f.GetValue(wearing) is GameObject part && part.renderer.enabled).Select(f => f.Name.TrimStart('_')))
					+ string.Format(CultureInfo.InvariantCulture, ", bearing {0:0.0} {1:0.0}, distance {2:0}", bearing.x, bearing.y, bearing.z));
			}
	}
}

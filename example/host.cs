using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part on a 1920 x 1080 screen. It opens the start menu, then reads one
/// command a line from standard input and prints the game's state after each.
/// </summary>
public static class host {

	static void Main() {
		Screen.width = 1920;
		Screen.height = 1080;
		scenes.register();
		Engine.Load("start_menu");
		Console.WriteLine(status());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string answer = run(line);
			if (answer != null) Console.WriteLine(answer);
		}
	}

	/// <summary>
	/// tap PAD | hold PAD SECONDS [DX DY] | wait SECONDS | enter NAME | exit NAME |
	/// hit NAME DX DY DZ | send NAME MESSAGE. Answers with the status line, or with what it could
	/// not do.
	/// </summary>
	public static string run(string line) {
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		try {
			switch (words[0]) {
				case "tap":
					Input.SetFingers(finger(words, 0, 0));
					Engine.Frame();
					Input.SetFingers();
					Engine.Frame();
					break;
				case "hold":
					Vector2 at = words.Length > 3 ? finger(words, number(words, 3), number(words, 4)) : finger(words, 0, 0);
					float seconds = number(words, 2);
					Input.SetFingers(at);
					Engine.Run(seconds);
					Input.SetFingers();
					break;
				case "wait":
					Engine.Run(number(words, 1));
					break;
				case "enter":
					Engine.Enter(player(), named(words));
					break;
				case "exit":
					Engine.Exit(player(), named(words));
					break;
				case "hit":
					Engine.Hit(player(), named(words), new Vector3(number(words, 2), number(words, 3), number(words, 4)));
					break;
				case "send":
					GameObject receiver = named(words);
					receiver.SendMessage(words.Length > 2 ? words[2] : throw new FormatException("send NAME MESSAGE"));
					break;
				default:
					return "unknown command: " + words[0];
			}
		} catch (FormatException e) {
			return e.Message;
		}
		return status();
	}

	/// <summary>
	/// The level, the player's position, every shown text, the HP bar's and the control icon's
	/// textures while shown, and which of the game-over screen, the credits and the fades are on.
	/// </summary>
	public static string status() {
		GameObject player = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
		string texts = string.Join(" ", UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled).Select(t => t.name + " \"" + t.text + "\""));
		string[] screens = { "gameover", "credits", "white_black", "white_black_start_menu", "white_black_menu" };
		string on = string.Join(" ", screens.Where(name => GameObject.Find(name) != null));
		return Application.loadedLevelName + " | player " + (player != null ? player.transform.position.ToString() : "-") + " | " + texts
			+ " | hpbar " + texture_of("hpbar") + " | control " + texture_of("controlTouchPad") + " | on: " + (on.Length > 0 ? on : "-");
	}

	static string texture_of(string name) {
		GameObject shown = GameObject.Find(name);
		return shown != null && shown.guiTexture.enabled && shown.guiTexture.texture != null ? shown.guiTexture.texture.name : "-";
	}

	static GameObject player() {
		return GameObject.FindGameObjectsWithTag("Player").FirstOrDefault(go => go.GetComponent<Collider>() != null) ?? throw new FormatException("no player in this level");
	}

	static GameObject named(string[] words) {
		if (words.Length < 2) throw new FormatException(words[0] + " needs a name");
		return GameObject.Find(words[1]) ?? throw new FormatException("no active object named " + words[1]);
	}

	/// <summary>A finger on the named pad, offset from its centre by dx, dy of its half size.</summary>
	static Vector2 finger(string[] words, float dx, float dy) {
		Joystick pad = named(words).GetComponent<Joystick>() ?? throw new FormatException(words[1] + " is not a pad");
		Rect inset = pad.guiTexture.pixelInset;
		return new Vector2(inset.center.x + dx * inset.width / 2, inset.center.y + dy * inset.height / 2);
	}

	static float number(string[] words, int index) {
		float value;
		if (index < words.Length && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return value;
		throw new FormatException(words[0] + ": a number is missing or unreadable");
	}
}

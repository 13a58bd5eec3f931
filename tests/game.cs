using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the example does: its scenes, its commands, a 1920 x 1080 screen.</summary>
static class game {

	/// <summary>A new run of the game, with nothing loaded yet.</summary>
	public static void reset() {
		Engine.Reset();
		Screen.width = 1920;
		Screen.height = 1080;
		scenes.register();
		start_menu_touch.credits_bool = false;
		autologin_count.islogin = false;
		time_count.gamestart = 0;
		time_count.time_count_going = 0;
		SmoothFollow2D.half = 0;
		door_control_key.isOpen = 0;
		GooglePlayServices.signed_in = false;
		GooglePlayServices.unlocked.Clear();
	}

	/// <summary>The stage opened with that control scheme, its pads switched on.</summary>
	public static SidescrollControl stage(int control = 0) {
		reset();
		PlayerPrefs.SetInt("control", control);
		Engine.Load("loading_screen_stage");
		play("wait 1.1");
		return find<SidescrollControl>("robot");
	}

	/// <summary>Runs the example's commands; returns what the game logged meanwhile.</summary>
	public static string play(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			foreach (string command in commands) {
				string answer = host.run(command);
				Assert.StartsWith(Application.loadedLevelName + " |", answer);
			}
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	public static T find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}

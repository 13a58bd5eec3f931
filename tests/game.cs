using UnityEngine;

// The engine stand-in and the scripts keep their state in statics, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as a new run of the game on a 1920 x 1080 screen.</summary>
static class game {
	public static void reset() {
		Engine.Reset();
		Screen.width = 1920;
		Screen.height = 1080;
		start_menu_touch.credits_bool = false;
		autologin_count.islogin = false;
		time_count.gamestart = 0;
		time_count.time_count_going = 0;
		SmoothFollow2D.half = 0;
		door_control_key.isOpen = 0;
	}

	public static GUIText text(string name) {
		return new GameObject(name).AddComponent<GUIText>();
	}

	/// <summary>A finger held at the pad's centre for that long, then lifted.</summary>
	public static void hold(Joystick pad, float seconds) {
		Input.SetFingers(pad.guiTexture.pixelInset.center);
		Engine.Run(seconds);
		Input.SetFingers();
	}

	/// <summary>The robot with its pads, body, sounds and HP display, in a level of its own.</summary>
	public static SidescrollControl robot() {
		SidescrollControl robot = null;
		Engine.Build(() => {
			GameObject player = new GameObject("player");
			robot = new GameObject("robot") { tag = "Player" }.AddComponent<SidescrollControl>();
			robot.transform.parent = player.transform;
			robot.player = player;
			robot.body = new GameObject("body");
			robot.body.transform.eulerAngles = new Vector3(0, 180, 0);
			robot.player_animator = robot.body.AddComponent<Animator>();
			robot.rightTouchPad = pad("rightTouchPad");
			robot.leftTouchPad = pad("leftTouchPad");
			robot.jumpTouchPad = pad("jumpTouchPad");
			robot.fullTouchPad = pad("fullTouchPad");
			robot.joystickPad = pad("joystickPad");
			robot.walk_sound = new GameObject("walk_sound");
			robot.walk_sound.AddComponent<AudioSource>();
			robot.hp = text("hp");
			robot.hpbar = new GameObject("hpbar").AddComponent<GUITexture>();
		});
		return robot;
	}

	static Joystick pad(string name) {
		Joystick pad = new GameObject(name).AddComponent<Joystick>();
		pad.enabled = false;
		return pad;
	}
}

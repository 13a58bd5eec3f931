/*
 * Builds each level's objects in code and registers the builders with Application under their
 * level names, so that Engine.Load can run them. Engine.Build runs a builder with waking held off,
 * then wakes the objects, so scripts wired here only see each other once the whole level exists.
 * Each builder creates a script's object, fills its fields with helper-made objects, and calls
 * SetActive(false) on those that must wait. The small helpers stack up: make adds one component,
 * zone and sound build on make, overlay adds a named texture, and pad adds a Joystick to an
 * overlay.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's builders for the two levels, standing in for the scenes Unity would load: every
/// script from the real sources with its inspector fields wired, and blank textures and materials
/// named after their fields. Objects the game switches on later start inactive.
/// </summary>
public static class scenes {

	public static void register() {
		// Register assigns through the dictionary indexer, so registering again replaces the
		// builder; Engine.Load fails for a name that was never registered.
		Application.Register("start_menu", start_menu);
		// Both menu names build the same menu, whichever one the game asks for.
		Application.Register("loading_screen_menu", start_menu);
		Application.Register("loading_screen_stage", stage);
	}

	public static void start_menu() {
		// Built before the opening fade, so it reads the login before the fade wipes the prefs.
		start_menu_touch menu = new GameObject("start_menu_touch").AddComponent<start_menu_touch>();
		// The start pad is centred on the 1920 x 1080 screen: x 760 + 400/2 = 960 and y 440 +
		// 200/2 = 540.
		menu.startTouchPad = pad("startTouchPad", 760, 440, 400, 200);
		// The bottom row of pads is 200 wide and steps 240 along x, from 20 up to 1700, so the
		// last one ends at 1900.
		menu.controlTouchPad = pad("controlTouchPad", 20, 20, 200, 200);
		menu.recycleTouchPad = pad("recycleTouchPad", 260, 20, 200, 200);
		menu.creditsTouchPad = pad("creditsTouchPad", 500, 20, 200, 200);
		menu.achievementsTouchPad = pad("achievementsTouchPad", 740, 20, 200, 200);
		menu.leaderboard_TouchPad = pad("leaderboard_TouchPad", 980, 20, 200, 200);
		menu.loginTouchPad = pad("loginTouchPad", 1220, 20, 200, 200);
		menu.saveTouchPad = pad("saveTouchPad", 1460, 20, 200, 200);
		menu.loadTouchPad = pad("loadTouchPad", 1700, 20, 200, 200);
		menu.player = new GameObject("player") { tag = "Player" };
		menu.gui_group = new GameObject("gui_group");
		menu.white_black = overlay("white_black");
		menu.white_black.AddComponent<white_black>().gui = menu.white_black;
		// Engine.wake skips inactive objects, so this fade's Awake and Main wait until the game
		// switches it on.
		menu.white_black.SetActive(false);
		menu.type1 = texture("type1");
		menu.type2 = texture("type2");
		menu.type3 = texture("type3");
		menu.type4 = texture("type4");
		menu.login_icon = texture("login_icon");
		menu.logout_icon = texture("logout_icon");
		menu.credits_gui = overlay("credits");
		menu.credits_gui.SetActive(false);
		menu.googleplayservices = make("googleplayservices", typeof(GooglePlayServices));
		menu.gui_text = text("gui_text");
		menu.gui_time_count = text("gui_time_count");
		menu.save_data = make("save_data", typeof(GooglePlayServices));

		white_black_start_menu opening = overlay("white_black_start_menu").AddComponent<white_black_start_menu>();
		opening.gui = opening.gameObject;
		opening.player = menu.player;
		// The opening fade shares its player and timer text with the menu script built above.
		opening.gui_time_count = menu.gui_time_count;
	}

	public static void stage() {
		GameObject player = new GameObject("player");
		// The Player tag goes on the robot, not on its parent.
		SidescrollControl robot = new GameObject("robot") { tag = "Player" }.AddComponent<SidescrollControl>();
		robot.transform.parent = player.transform;
		robot.player = player;
		robot.body = new GameObject("body");
		robot.body.transform.parent = robot.transform;
		// The body is turned half a turn about y.
		robot.body.transform.eulerAngles = new Vector3(0, 180, 0);
		robot.player_animator = robot.body.AddComponent<Animator>();

		// SidescrollControl lays the pads out for the control scheme and switches them on.
		robot.rightTouchPad = pad("rightTouchPad", 0, 0, 100, 100, false);
		robot.jumpTouchPad = pad("jumpTouchPad", 0, 0, 100, 100, false);
		robot.leftTouchPad = pad("leftTouchPad", 0, 0, 100, 100, false);
		robot.fullTouchPad = pad("fullTouchPad", 0, 0, 100, 100, false);
		robot.joystickPad = pad("joystickPad", 0, 0, 100, 100, false);

		// These textures fill the robot's hp fields; the hpbar overlay shows the texture the game
		// assigns to it.
		robot.hp_full = texture("hp_full");
		robot.hp_4 = texture("hp_4");
		robot.hp_3 = texture("hp_3");
		robot.hp_2 = texture("hp_2");
		robot.hp_1 = texture("hp_1");
		robot.hp_0 = texture("hp_0");
		robot.hp = text("hp");
		robot.hpbar = overlay("hpbar").guiTexture;

		robot.explosion = sound("explosion");
		robot.down = sound("down");
		robot.walk_sound = sound("walk_sound");
		robot.push_sound = sound("push_sound");
		robot.jump_sound = sound("jump_sound");
		robot.open_close_sound = sound("open_close_sound");
		robot.red_blob_light_sound = sound("red_blob_light_sound");
		robot.stage_1_sound = sound("stage_1_sound");
		robot.stage_2_sound = sound("stage_2_sound");
		robot.stage_3_sound = sound("stage_3_sound");
		robot.stage_4_sound = sound("stage_4_sound");
		// These two sounds exist only as named objects and are not assigned to any robot field.
		sound("elevator_sound");
		sound("increase_sound");

		// What SidescrollControl copies into the level.
		robot.the_robot_with_bone = new GameObject("the_robot_with_bone");
		robot.the_robot_dead = new GameObject("the_robot_dead");
		robot.explosive = new GameObject("explosive");

		robot.box = zone("box", "box", false);
		robot.box.AddComponent<Rigidbody>();
		robot.stage_2_trap = zone("stage_2_trap", "trap", false);

		robot.gameover = overlay("gameover");
		// The game-over overlay gets an 800 x 400 inset.
		robot.gameover.guiTexture.pixelInset = new Rect(0, 0, 800, 400);
		gameover screen = robot.gameover.AddComponent<gameover>();
		screen.game_over_gui = robot.gameover;
		screen.restartTouchPad = pad("restartTouchPad", 600, 400, 300, 150);
		screen.homeTouchPad = pad("homeTouchPad", 1020, 400, 300, 150);
		// Parenting both pads to the game-over screen means Engine.wake reaches them through it
		// and Engine.drop removes them with it; restart spans x 600 to 900 and home spans 1020 to
		// 1320.
		screen.restartTouchPad.transform.parent = screen.homeTouchPad.transform.parent = robot.gameover.transform;
		robot.gameover.SetActive(false);

		time_count timer = new GameObject("time_count").AddComponent<time_count>();
		timer.gui = text("time");
		timer.gui2 = text("stored_time");

		make("Achievements", typeof(GooglePlayServices));

		GameObject camera = make("main_camera", typeof(Camera));
		// SmoothFollow2D keeps the camera's own z, so the camera stays at -10 on z.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<SmoothFollow2D>().target = robot.transform;

		door_control_key door_switch = zone("door_control_key", "door_control").AddComponent<door_control_key>();
		door_switch.gameObject.AddComponent<Renderer>();
		door_switch.oldcam = camera;
		door_switch.newcam_a = make("newcam_a", typeof(Camera));
		door_switch.newcam_b = make("newcam_b", typeof(Camera));
		// Both door cameras start off, and only oldcam is on.
		door_switch.newcam_a.GetComponent<Camera>().enabled = door_switch.newcam_b.GetComponent<Camera>().enabled = false;
		door_switch.green_ball = material("green_ball");
		door_switch.red_ball = material("red_ball");
		// Each door is tagged with its own name.
		make("door_a", typeof(Animation)).tag = "door_a";
		make("door_b", typeof(Animation)).tag = "door_b";

		zone("stage_1", "stage_1");
		GameObject stage_2 = zone("stage_2", "stage_2", false);
		// stage_2 starts inactive, and this trigger is given it to switch on.
		zone("stage_1a", "Untagged").AddComponent<stage_1a_active_trigger>().stage_2 = stage_2;
		zone("stage_2_trap_zone", "stage_2_trap");
		zone("trap", "trap");
		GameObject light_trap = zone("light_trap", "light_trap");

		stage_active_trigger_1 to_laboratory = zone("stage_active_trigger_1", "Untagged").AddComponent<stage_active_trigger_1>();
		to_laboratory.object_1 = zone("stage_3", "stage_3", false);
		to_laboratory.object_2 = lift("lift", 40);
		// The lift is built active so that its platform gets its elevator, then switched off until
		// the laboratory trigger fires.
		to_laboratory.object_2.SetActive(false);

		GameObject mirror = zone("mirror", "Untagged", false);
		follow_player mirrored = mirror.AddComponent<follow_player>();
		mirrored.player = robot.gameObject;
		mirrored.player_body = robot.body;
		mirrored.player_animator = robot.player_animator;
		mirrored.falsePlayer = new GameObject("false_player");
		mirrored.falsePlayer_body = new GameObject("false_body");
		mirrored.falsePlayer_body.transform.parent = mirrored.falsePlayer.transform;
		mirrored.falsePlayer.transform.position = new Vector3(-1000, 0, 0);
		mirrored.falsePlayer_animator = mirrored.falsePlayer_body.AddComponent<Animator>();
		mirrored.box_collider = mirror.GetComponent<BoxCollider>();
		mirrored.false_stair = new GameObject("false_stair");

		stage_active_trigger_2 to_selection = zone("stage_active_trigger_2", "Untagged").AddComponent<stage_active_trigger_2>();
		to_selection.object_1 = zone("stage_4", "stage_4", false);
		to_selection.object_2 = mirror;

		// A lift that elevator_reopen keeps off unless both stair keys are stored as 1.
		GameObject locked_lift = lift("locked_lift", 60);
		locked_lift.AddComponent<elevator_reopen>().box_collider = locked_lift.GetComponent<BoxCollider>();

		for (int i = 1; i <= 12; i++) {
			string name = "increase_hp_limit_" + i.ToString("00");
			// The i.ToString("00") format gives names from increase_hp_limit_01 to
			// increase_hp_limit_12, and each is looked up as a class of exactly that name in the
			// game scripts' assembly.
			zone(name, "Untagged").AddComponent(typeof(SidescrollControl).Assembly.GetType(name));
		}

		// The invisible stair lies under the light.
		GameObject stair = zone("invisible_stair", "Untagged");
		stair.AddComponent<Renderer>().enabled = false;
		stair.AddComponent<invisible_stair>();
		// The overlap begins during the build, so it is already listed when the first frame sends
		// OnTriggerStay.
		Engine.Enter(light_trap, stair);

		GameObject fade = overlay("white_black_menu");
		fade.AddComponent<white_black_menu>().gui = fade;
	}

	/// <summary>A lift on its base at x; it rides up while the player stands on it.</summary>
	static GameObject lift(string name, float x) {
		// The base stands at (x, 0, 0), and the platform sits at its local origin, so it starts at
		// that same point.
		GameObject base_of_lift = new GameObject(name + "_base");
		base_of_lift.transform.position = new Vector3(x, 0, 0);
		GameObject platform = zone(name, "platform");
		platform.transform.parent = base_of_lift.transform;
		platform.transform.localPosition = Vector3.zero;
		elevator ride = platform.AddComponent<elevator>();
		ride.updown = 1;
		ride.leftright = 2;
		ride.limit = 6;
		// The elevator gets the platform's own collider, the one zone added.
		ride.box_collider = platform.GetComponent<BoxCollider>();
		return platform;
	}

	static GameObject make(string name, Type component) {
		GameObject made = new GameObject(name);
		made.AddComponent(component);
		return made;
	}

	static GameObject sound(string name) {
		return make(name, typeof(AudioSource));
	}

	/// <summary>
	/// The tag is set before SetActive, so inactive zones still carry it for later use.
	/// </summary>
	static GameObject zone(string name, string tag, bool active = true) {
		GameObject zone = make(name, typeof(BoxCollider));
		zone.tag = tag;
		zone.SetActive(active);
		return zone;
	}

	static GameObject overlay(string name) {
		// Each overlay's texture takes the object's name, and that name is the one status prints
		// for the hpbar and the control icon.
		GameObject overlay = make(name, typeof(GUITexture));
		overlay.guiTexture.texture = texture(name);
		return overlay;
	}

	/// <summary>
	/// The inset is the area the Joystick tests fingers against; for controlTouchPad at (20, 20,
	/// 200, 200) a tap lands at its centre (120, 120), and a hold with DX 1 lands at x 220.
	/// </summary>
	static Joystick pad(string name, float x, float y, float width, float height, bool enabled = true) {
		Joystick pad = overlay(name).AddComponent<Joystick>();
		pad.guiTexture.pixelInset = new Rect(x, y, width, height);
		// A pad built disabled reports no finger until the game enables it.
		pad.enabled = enabled;
		return pad;
	}

	static GUIText text(string name) {
		return new GameObject(name).AddComponent<GUIText>();
	}

	static Texture texture(string name) {
		// The texture carries only its name.
		return new Texture { name = name };
	}

	static Material material(string name) {
		return new Material { name = name };
	}
}

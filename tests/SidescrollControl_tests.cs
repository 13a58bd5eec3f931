/*
 * Drives the side-scrolling stage with game.play commands (wait, hold, tap, enter, exit, hit,
 * send), then checks what SidescrollControl leaves behind: pad layouts per control scheme,
 * position, body turn, animator flags, sounds, the HP text and bar, and how the game ends. Most
 * tests start from game.stage, which resets every static, loads the stage with a scheme and waits
 * 1.1 seconds so the pads are on. Tests that need other prefs run that same sequence by hand. HP
 * is read both from the static SidescrollControl.HP and from the hp text, and the two can differ
 * by rounding.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SidescrollControl_tests {
	/// <summary>
	/// The five Joystick pads the stage may switch on; a pad missing from a row's expected layout
	/// must stay off.
	/// </summary>
	static readonly string[] pads = { "leftTouchPad", "rightTouchPad", "jumpTouchPad", "fullTouchPad", "joystickPad" };

	/// <summary>
	/// A looping sound counts as on when its AudioSource is enabled; one-shot sounds are checked
	/// with isPlaying instead.
	/// </summary>
	static bool on(GameObject sound) {
		return sound.GetComponent<AudioSource>().enabled;
	}

	/// <summary>
	/// Each row gives a control scheme and one "name x y width height" line, in pixels, for each
	/// pad it switches on, on the 1920 x 1080 screen that game.reset sets. Scheme 1, for example,
	/// puts the left and right pads side by side across x 960 to 1920 at height 540.
	/// </summary>
	[Theory]
	[InlineData(0, "leftTouchPad 0 0 480 1080", "rightTouchPad 480 0 480 1080", "jumpTouchPad 960 0 960 1080")]
	[InlineData(1, "leftTouchPad 960 0 480 540", "rightTouchPad 1440 0 480 540", "jumpTouchPad 960 540 960 1080")]
	[InlineData(2, "fullTouchPad 0 0 1920 1080")]
	[InlineData(3, "jumpTouchPad 960 0 960 1080", "joystickPad 213 120 240 240")]
	public void pads_are_laid_out_for_the_scheme_and_switched_on_after_a_second(int control, params string[] laid_out) {
		game.reset();
		PlayerPrefs.SetInt("control", control);
		Engine.Load("loading_screen_stage");
		// At 0.9 seconds after the load no pad is on yet; the next 0.2 seconds cross the
		// one-second mark.
		game.play("wait 0.9");
		Assert.DoesNotContain(pads, name => game.find<Joystick>(name).enabled);

		game.play("wait 0.2");
		foreach (string name in pads) {
			Joystick pad = game.find<Joystick>(name);
			Rect inset = pad.guiTexture.pixelInset;
			// The trailing space makes the prefix match the whole pad name.
			string layout = laid_out.FirstOrDefault(line => line.StartsWith(name + " "));
			Assert.Equal(layout != null, pad.enabled);
			// Floats are joined with their default formatting, so whole-pixel insets print with no
			// decimals and match the row text.
			if (layout != null) Assert.Equal(layout, name + " " + inset.x + " " + inset.y + " " + inset.width + " " + inset.height);
		}
	}

	[Fact]
	public void holding_the_right_pad_moves_right_turns_the_body_and_drains_hp() {
		SidescrollControl robot = game.stage();
		game.play("hold rightTouchPad 1.5");
		// 1.5 seconds at 4 units a second gives x 6; the later tests get 4 from one second at the
		// same speed.
		Assert.Equal(6, robot.transform.position.x, 1);
		Assert.InRange(robot.body.transform.eulerAngles.y, 85, 90);
		Assert.True(robot.player_animator.GetBool("isMove"));
		Assert.True(on(robot.walk_sound));
		// The text shows 99 while HP is 98.5: one HP a second is drained for 1.5 seconds, and the
		// shown number is rounded up.
		Assert.Equal("99/100", robot.hp.text);
		Assert.Equal(98.5f, SidescrollControl.HP, 2);

		game.play("wait 0.1");
		Assert.False(robot.player_animator.GetBool("isMove"));
		Assert.False(on(robot.walk_sound));
	}

	[Fact]
	public void the_full_pad_moves_either_way_and_the_joystick_only_past_half() {
		SidescrollControl robot = game.stage(2);
		// A small leftward -0.3 on the full pad still gives full speed: 4 units left in one
		// second, with the body turned to about 270 degrees.
		game.play("hold fullTouchPad 1 -0.3 0");
		Assert.Equal(-4, robot.transform.position.x, 1);
		Assert.InRange(robot.body.transform.eulerAngles.y, 270, 275);
		Assert.Equal(99, SidescrollControl.HP, 2);

		robot = game.stage(3);
		// A joystick reading of 0.4 neither moves the robot nor drains HP, while 0.6 moves it at
		// full speed, so the cut lies between them.
		game.play("hold joystickPad 1 0.4 0");
		Assert.Equal(0, robot.transform.position.x);
		Assert.Equal(100, SidescrollControl.HP);
		game.play("hold joystickPad 1 0.6 0");
		Assert.Equal(4, robot.transform.position.x, 1);
	}

	[Fact]
	public void a_touch_on_the_jump_pad_jumps_once_for_5_hp() {
		SidescrollControl robot = game.stage();
		game.play("hold jumpTouchPad 0.3");
		Assert.True(robot.transform.position.y > 1);
		Assert.True(robot.jump_sound.GetComponent<AudioSource>().isPlaying);
		// By 3 seconds the robot is back at y 0, and the whole held press cost a single 5 HP:
		// holding the pad never jumps again, and standing still drains nothing.
		game.play("hold jumpTouchPad 2.7");
		Assert.Equal(0, robot.transform.position.y);
		Assert.Equal("95/100", robot.hp.text);

		game.play("tap jumpTouchPad");
		Assert.Equal("95/100", robot.hp.text); // re-armed only on a grounded frame with no finger on the pad
		// The first tap's release gave that grounded frame with no finger down, so this tap jumps,
		// and 95 drops to 90.
		game.play("tap jumpTouchPad");
		Assert.Equal("90/100", robot.hp.text);
	}

	[Fact]
	public void a_held_full_pad_swipe_jumps_on_each_landing_but_not_while_the_jump_pad_is_held() {
		game.stage(2);
		// A swipe with y 0.8 jumps for 5 HP within half a second; with x at 0 there is no movement
		// drain, so HP is exactly 95.
		game.play("hold fullTouchPad 0.5 0 0.8");
		Assert.Equal(95, SidescrollControl.HP);
		// Held 1.5 seconds more, the robot lands and the still-held swipe jumps once again, giving
		// 90.
		game.play("hold fullTouchPad 1.5 0 0.8");
		Assert.Equal(90, SidescrollControl.HP);

		SidescrollControl robot = game.stage();
		robot.fullTouchPad.enabled = true; // as the editor may leave it
		robot.fullTouchPad.guiTexture.pixelInset = new Rect(0, 0, 1920, 1080);
		game.play("hold jumpTouchPad 3 0 0.85"); // one finger on both: the jump pad and a swipe up and right
		// 100, less 5 for one jump and about 3 for three seconds of the one-per-second drain,
		// gives 92: the held jump pad keeps the swipe from jumping again on landing.
		Assert.Equal(92, SidescrollControl.HP, 1);
	}

	[Fact]
	public void the_trap_ends_the_game_on_the_ground_with_the_fail_animation() {
		SidescrollControl robot = game.stage();
		game.play("enter trap", "wait 0.1");
		// One frame after the robot enters the trap, the gameover screen exists and the prefs
		// record the game over and the whole seconds played, 1 here.
		Assert.NotNull(GameObject.Find("gameover"));
		Assert.Equal(1, PlayerPrefs.GetInt("gameover"));
		Assert.Equal(1, PlayerPrefs.GetInt("time_count"));
		Assert.False(robot.enabled);
		Assert.True(robot.player_animator.GetBool("isFail"));
		Assert.True(robot.down.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("0/100", robot.hp.text);
		Assert.Equal("hp_0", robot.hpbar.texture.name);
		Assert.DoesNotContain(pads, name => game.find<Joystick>(name).enabled);
	}

	[Fact]
	public void hp_running_out_in_the_air_ends_the_game_with_an_explosion() {
		game.reset();
		// A stored fullHP of 5 means a single 5-HP jump empties HP while the robot is still in the
		// air.
		PlayerPrefs.SetFloat("fullHP", 5);
		Engine.Load("loading_screen_stage");
		game.play("wait 1.1", "tap jumpTouchPad");
		SidescrollControl robot = GameObject.Find("robot").GetComponent<SidescrollControl>();
		Assert.NotNull(GameObject.Find("explosive(Clone)"));
		Assert.True(robot.explosion.GetComponent<AudioSource>().isPlaying);
		Assert.False(robot.body.activeSelf);
		Assert.NotNull(GameObject.Find("gameover"));
		Assert.False(robot.enabled);
	}

	[Fact]
	public void hp_bar_thresholds_are_strict_so_exactly_0_8_keeps_the_last_texture() {
		SidescrollControl robot = game.stage();
		// 90 then 80 keeps hp_full, but 70 then 80 keeps hp_4: at exactly 80 of 100 no threshold
		// is crossed, so the bar keeps whatever texture it last had. Each step runs one frame.
		foreach (var (hp, bar) in new[] { (90f, "hp_full"), (80f, "hp_full"), (70f, "hp_4"), (80f, "hp_4"), (50f, "hp_3"), (30f, "hp_2"), (10f, "hp_1") }) {
			SidescrollControl.HP = hp;
			Engine.Frame();
			Assert.Equal(bar, robot.hpbar.texture.name);
		}
	}

	[Fact]
	public void the_light_trap_drains_10_hp_a_second_with_its_sound_and_lights_the_invisible_stair() {
		SidescrollControl robot = game.stage();
		GameObject stair = GameObject.Find("invisible_stair");
		Assert.True(stair.renderer.enabled);
		game.play("enter light_trap", "wait 2");
		Assert.True(on(robot.red_blob_light_sound));
		// Two seconds in the light trap at 10 HP a second take HP from 100 to 80.
		Assert.Equal(80, SidescrollControl.HP, 1);
		game.play("exit light_trap");
		Assert.False(on(robot.red_blob_light_sound));

		// Reports the stair itself leaving the light_trap trigger, after which the stair's
		// renderer is off.
		Engine.Exit(GameObject.Find("light_trap"), stair);
		Assert.False(stair.renderer.enabled);
	}

	[Fact]
	public void stage_zones_play_their_sounds_and_show_the_box_and_the_trap() {
		SidescrollControl robot = game.stage();
		game.play("enter stage_1");
		Assert.True(on(robot.stage_1_sound));
		// Entering stage_2, after the key and stage_1a zones, stops stage_1's sound, starts
		// stage_2's sound and shows the box.
		game.play("exit stage_1", "enter door_control_key", "enter stage_1a", "enter stage_2");
		Assert.False(on(robot.stage_1_sound));
		Assert.True(on(robot.stage_2_sound));
		Assert.True(robot.box.activeSelf);
		game.play("exit stage_2", "enter stage_2_trap_zone");
		Assert.False(robot.box.activeSelf);
		Assert.True(robot.stage_2_trap.activeSelf);
		game.play("exit stage_2_trap_zone");
		Assert.False(robot.stage_2_trap.activeSelf);
	}

	[Fact]
	public void stage_areas_unlock_their_achievements_only_when_logged_in() {
		foreach (int auto_login in new[] { 0, 1 }) {
			game.stage();
			// The pref is set after the stage has loaded, so it is read when the zones are
			// entered.
			PlayerPrefs.SetInt("auto_login", auto_login);
			string log = game.play("enter door_control_key", "enter stage_1a", "enter stage_active_trigger_1", "enter stage_active_trigger_2",
				"enter stage_2", "enter stage_3", "enter stage_4");
			// When logged in, the zones unlock exactly these three achievements, in this order,
			// and show the leaderboard. When logged out, nothing is unlocked or shown.
			Assert.Equal(auto_login == 1 ? new[] { "laboratory_area", "selection_area", "volcano_area" } : new string[0], GooglePlayServices.unlocked);
			Assert.Equal(auto_login == 1, log.Contains("leaderboard shown"));
		}
	}

	[Fact]
	public void platforms_carry_the_player_and_the_box_pushes_with_its_animation_and_sound() {
		SidescrollControl robot = game.stage();
		// Riding the lift makes it the robot's parent, so the lift's motion carries the robot to z
		// 1 within a second; leaving makes the player object the parent again.
		game.play("enter stage_active_trigger_1", "enter lift", "wait 1");
		Assert.Same(GameObject.Find("lift").transform, robot.transform.parent);
		Assert.Equal(1, robot.transform.position.z, 1);
		game.play("exit lift");
		Assert.Same(robot.player.transform, robot.transform.parent);

		robot.box.SetActive(true);
		game.play("enter box");
		Assert.True(robot.player_animator.GetBool("isPush"));
		Assert.True(on(robot.push_sound));
		// A sideways hit pushes the box at twice the hit direction: x 1 gives a velocity of 2.
		game.play("hit box 1 0 0");
		Assert.Equal(2, robot.box.GetComponent<Rigidbody>().velocity.x);
		game.play("exit box");
		Assert.False(robot.player_animator.GetBool("isPush"));
		Assert.False(on(robot.push_sound));
	}

	[Fact]
	public void a_hit_pushes_sideways_only_from_the_ground_and_not_from_above_nor_kinematic_bodies() {
		SidescrollControl robot = game.stage();
		robot.box.SetActive(true);
		Rigidbody box = robot.box.GetComponent<Rigidbody>();
		// A hit with negative y counts as coming from above and pushes nothing.
		game.play("hit box 0.6 -0.5 0.8");
		Assert.Equal(0, box.velocity.x);
		// With y 0.5 the push is the direction times 2 with y dropped: 0.6 and 0.8 give (1.2, 0.0,
		// 1.6).
		game.play("hit box 0.6 0.5 0.8");
		Assert.Equal("(1.2, 0.0, 1.6)", box.velocity.ToString());

		box.velocity = Vector3.zero;
		box.isKinematic = true;
		game.play("hit box 1 0 0");
		Assert.Equal(0, box.velocity.x);
		box.isKinematic = false;
		// 0.2 seconds into a jump the robot is off the ground, so the same hit pushes nothing.
		game.play("hold jumpTouchPad 0.2", "hit box 1 0 0");
		Assert.Equal(0, box.velocity.x);
	}

	[Fact]
	public void recycle_robot_and_destroy_robot_take_the_robot_out_of_play() {
		SidescrollControl robot = game.stage();
		// recycle_robot hides the HP display, switches off the three pads and spawns the robot
		// with bone, but the script keeps running for about a second before it turns off.
		game.play("send robot recycle_robot");
		Assert.False(robot.hp.enabled);
		Assert.False(robot.hpbar.enabled);
		Assert.False(robot.rightTouchPad.enabled || robot.leftTouchPad.enabled || robot.jumpTouchPad.enabled);
		Assert.NotNull(GameObject.Find("the_robot_with_bone(Clone)"));
		Assert.True(robot.enabled);
		game.play("wait 1");
		Assert.False(robot.enabled);

		robot = game.stage();
		// destroy_robot, after a second of walking right, spawns the dead robot where the robot
		// stood, at x 4, and removes the player object.
		game.play("hold rightTouchPad 1", "send robot destroy_robot");
		Assert.Equal(4, GameObject.Find("the_robot_dead(Clone)").transform.position.x, 1);
		Assert.False(robot.hp.enabled);
		Assert.Null(GameObject.Find("player"));
		Assert.False(robot.enabled);
	}
}

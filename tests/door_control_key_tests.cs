/*
 * Checks door_control_key and the stage triggers by giving game.play steps such as entering or
 * leaving a trigger and waiting some seconds, then asserting on door animations, the key's
 * material name, the cameras and which objects GameObject.Find returns. Each test starts from
 * game.stage().
 */
using UnityEngine;
using Xunit;

public class door_control_key_tests {
	static bool playing(string door, string clip) {
		return GameObject.Find(door).animation.IsPlaying(clip);
	}

	static bool camera_on(string name) {
		return GameObject.Find(name).GetComponent<Camera>().enabled;
	}

	[Fact]
	public void the_switch_swaps_doors_colours_and_cameras_for_3_seconds_and_state_1_opens_stage_2() {
		game.stage();
		door_control_key key = game.find<door_control_key>("door_control_key");
		Assert.True(playing("door_b", "open"));
		Assert.Equal("green_ball", key.renderer.material.name);
		game.play("enter stage_1a", "exit stage_1a");
		// GameObject.Find skips inactive objects, so null here means stage_2 is not active yet;
		// entering stage_1a again after the switch makes it found.
		Assert.Null(GameObject.Find("stage_2"));

		game.play("enter door_control_key");
		Assert.Equal(1, door_control_key.isOpen);
		Assert.True(playing("door_a", "open") && playing("door_b", "close"));
		Assert.Equal("red_ball", key.renderer.material.name);
		Assert.True(GameObject.Find("open_close_sound").GetComponent<AudioSource>().isPlaying);
		Assert.True(!camera_on("main_camera") && camera_on("newcam_a") && camera_on("newcam_b"));
		game.play("wait 3");
		Assert.True(camera_on("main_camera") && !camera_on("newcam_a") && !camera_on("newcam_b"));

		game.play("enter stage_1a");
		Assert.NotNull(GameObject.Find("stage_2"));
	}

	[Fact]
	public void a_second_touch_swaps_back_and_keeps_the_camera_view_for_3_seconds_more() {
		game.stage();
		game.play("enter door_control_key", "exit door_control_key", "wait 2", "enter door_control_key");
		Assert.Equal(0, door_control_key.isOpen);
		Assert.True(playing("door_a", "close") && playing("door_b", "open"));
		Assert.Equal("green_ball", GameObject.Find("door_control_key").renderer.material.name);
		// This is 3.1 seconds after the first touch but only 1.1 after the second, and the main
		// camera is still off, so the 3-second camera view counts from the latest touch; 2 seconds
		// later it is back.
		game.play("wait 1.1");
		Assert.False(camera_on("main_camera"));
		game.play("wait 2");
		Assert.True(camera_on("main_camera"));

		// A saved door_control_key_isOpen of 1 must bring back the open state, the open door and
		// the red material once the scene loads.
		game.reset();
		PlayerPrefs.SetInt("door_control_key_isOpen", 1);
		Engine.Load("loading_screen_stage");
		game.play("wait 0.1");
		Assert.Equal(1, door_control_key.isOpen);
		Assert.True(playing("door_a", "open"));
		Assert.Equal("red_ball", GameObject.Find("door_control_key").renderer.material.name);
	}

	[Fact]
	public void stage_triggers_switch_their_objects_on_and_trigger_2_leaves_object_2_on() {
		game.stage();
		game.play("enter stage_active_trigger_1");
		Assert.NotNull(GameObject.Find("stage_3"));
		Assert.NotNull(GameObject.Find("lift"));
		game.play("enter stage_active_trigger_2");
		Assert.NotNull(GameObject.Find("stage_4"));
		// Leaving trigger 2 hides stage_4 again, while the mirror stays active.
		game.play("exit stage_active_trigger_2");
		Assert.Null(GameObject.Find("stage_4"));
		Assert.NotNull(GameObject.Find("mirror"));
	}
}

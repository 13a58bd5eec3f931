/*
 * Checks the lift through the stage. After stage_active_trigger_1, riding the lift makes it rise,
 * enlarge its collider and play its sound until it reaches a limit, and leaving it makes it drop
 * back after a pause. The locked lift opens only when both stair keys are stored. The lift's
 * updown, leftright and limit fields are set directly to test which axis the stop check uses.
 */
using UnityEngine;
using Xunit;

public class elevator_tests {
	/// <summary>The stage's lift, switched on by stage_active_trigger_1.</summary>
	static elevator lift() {
		return game.find<stage_active_trigger_1>("stage_active_trigger_1").object_2.GetComponent<elevator>();
	}

	[Fact]
	public void the_lift_rises_while_ridden_up_to_its_limit_and_resets_after_leaving() {
		game.stage();
		game.play("enter stage_active_trigger_1", "enter lift", "wait 1");
		elevator ride = lift();
		// One second of riding raises the lift 2 units and enlarges its collider to (1, 3, 6)
		// while the sound runs.
		Assert.Equal(2, ride.transform.localPosition.y, 1);
		Assert.True(GameObject.Find("elevator_sound").GetComponent<AudioSource>().enabled);
		Assert.Equal("(1.0, 3.0, 6.0)", ride.box_collider.size.ToString());
		game.play("wait 3");
		// Four seconds in, the lift has stopped at its limit of about 6 and the sound is off.
		Assert.InRange(ride.transform.localPosition.y, 6, 6.1);
		Assert.False(GameObject.Find("elevator_sound").GetComponent<AudioSource>().enabled);

		game.play("exit lift", "wait 0.4");
		// After the robot leaves, the lift holds its height for 0.4 seconds; by 0.6 seconds it is
		// back at 0, with the collider's size and center restored.
		Assert.InRange(ride.transform.localPosition.y, 6, 6.1);
		game.play("wait 0.2");
		Assert.Equal(0, ride.transform.localPosition.y);
		Assert.Equal("(1.0, 2.0, 1.0)", ride.box_collider.size.ToString());
		Assert.Equal(1.5f, ride.box_collider.center.z);
	}

	[Theory]
	[InlineData(2, -1, 1, true)]  // updown wins: y < limit
	[InlineData(0, -1, 1, false)] // x > limit
	[InlineData(-1, 1, -1, true)] // updown wins: y > limit
	[InlineData(0, 1, -1, false)] // x < limit
	public void a_nonzero_updown_makes_the_lift_stop_on_y_whatever_leftright_is(float updown, float leftright, float limit, bool moves) {
		game.stage();
		elevator ride = lift();
		ride.updown = updown;
		ride.leftright = leftright;
		ride.limit = limit;
		game.play("enter stage_active_trigger_1", "enter lift", "wait 0.5");
		Assert.Equal(moves, ride.transform.localPosition.y != 0);
	}

	[Fact]
	public void elevator_reopen_keeps_the_lift_off_unless_both_stair_keys_are_1() {
		foreach (var (white, black) in new[] { (1, 0), (0, 1), (1, 1) }) {
			game.reset();
			PlayerPrefs.SetInt("stair_control_key_white", white);
			PlayerPrefs.SetInt("stair_control_key_black", black);
			Engine.Load("loading_screen_stage");
			game.play("wait 1.1", "enter locked_lift", "wait 0.5");
			// Either key alone leaves the lift's collider off and the lift on the ground.
			bool open = white == 1 && black == 1;
			Assert.Equal(open, GameObject.Find("locked_lift").GetComponent<BoxCollider>().enabled);
			Assert.Equal(open, GameObject.Find("locked_lift").transform.localPosition.y > 0);
		}
	}
}

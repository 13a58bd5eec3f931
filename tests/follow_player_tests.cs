/*
 * Checks the mirrored section: follow_player places a copy of the robot mirrored about x 448.3,
 * copies its height, body turn and walk flag, enlarges its own collider, moves the camera, and
 * parks the copy when the robot leaves.
 */
using UnityEngine;
using Xunit;

public class follow_player_tests {
	[Fact]
	public void the_copy_mirrors_the_player_in_the_mirrored_section_and_is_parked_on_leaving() {
		SidescrollControl robot = game.stage();
		game.play("enter stage_active_trigger_2", "enter mirror", "hold rightTouchPad 1", "hold jumpTouchPad 0.2");
		follow_player mirror = game.find<follow_player>("mirror");
		Transform copy = mirror.falsePlayer.transform;
		// The copy's x is 448.3 minus the robot's x, and its body turn is 360 minus the robot's
		// turn.
		Assert.Equal(448.3f - robot.transform.position.x, copy.position.x, 3);
		Assert.Equal(robot.transform.position.y, copy.position.y, 3);
		Assert.Equal(360 - robot.body.transform.eulerAngles.y, mirror.falsePlayer_body.transform.eulerAngles.y, 3);
		Assert.Equal(robot.transform.position.x + 5, GameObject.Find("main_camera").transform.position.x, 3);
		Assert.Equal(52, mirror.box_collider.size.z);
		Assert.False(mirror.false_stair.activeSelf);

		game.play("hold rightTouchPad 0.1");
		Assert.True(mirror.falsePlayer_animator.GetBool("isMove"));
		game.play("wait 0.1");
		Assert.False(mirror.falsePlayer_animator.GetBool("isMove"));

		game.play("exit mirror");
		// Leaving resets SmoothFollow2D.half and parks the copy at x -1000.
		Assert.Equal(0, SmoothFollow2D.half);
		Assert.Equal("(-1000.0, 0.0, 0.0)", copy.position.ToString());
	}
}

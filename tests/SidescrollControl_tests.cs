using UnityEngine;
using Xunit;

public class SidescrollControl_tests {
	[Fact]
	public void holding_the_right_pad_moves_right_turns_the_body_and_drains_hp() {
		game.reset();
		PlayerPrefs.SetFloat("fullHP", 100);
		SidescrollControl robot = game.robot();
		Engine.Run(1.1f);
		Assert.Equal(0, robot.transform.position.x);

		game.hold(robot.rightTouchPad, 1.5f);
		Assert.Equal(6, robot.transform.position.x, 1);
		Assert.InRange(robot.body.transform.eulerAngles.y, 85, 90);
		Assert.True(robot.player_animator.GetBool("isMove"));
		Assert.Equal("99/100", robot.hp.text);
		Assert.Equal(98.5f, SidescrollControl.HP, 2);
	}
}

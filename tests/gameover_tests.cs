/*
 * Ends a stage on the trap, then checks that the game-over screen's restart and home pads each
 * load their scene and disable the screen.
 */
using UnityEngine;
using Xunit;

public class gameover_tests {
	[Fact]
	public void restart_reloads_the_stage_and_home_opens_the_menu_each_disabling_the_screen() {
		game.stage();
		game.play("enter trap", "wait 0.1");
		gameover screen = game.find<gameover>("gameover");
		// The 800 x 400 panel is centred on the 1920 x 1080 screen: (1920 - 800) / 2 = 560 and
		// (1080 - 400) / 2 = 340.
		Assert.Equal(new Rect(560, 340, 800, 400), screen.game_over_gui.guiTexture.pixelInset);
		game.play("tap restartTouchPad");
		Assert.False(screen.enabled);
		Assert.Equal("loading_screen_stage", Application.loadedLevelName);
		Assert.Null(GameObject.Find("gameover"));

		game.play("wait 1.1", "enter trap", "wait 0.1");
		screen = game.find<gameover>("gameover");
		game.play("tap homeTouchPad");
		Assert.False(screen.enabled);
		Assert.Equal("loading_screen_menu", Application.loadedLevelName);
	}
}

/*
 * Times the three screen fades: the start menu's opening fade, the recycle pad's fade into a menu
 * reload, and the stage's fade-in.
 */
using UnityEngine;
using Xunit;

public class fade_tests {
	[Fact]
	public void the_opening_fade_wipes_the_prefs_keeps_the_login_and_unlocks_the_menu_when_clear() {
		game.reset();
		PlayerPrefs.SetInt("auto_login", 1);
		PlayerPrefs.SetInt("control", 2);
		Engine.Load("start_menu");
		game.play("wait 1");
		// One second in, the opening fade has wiped the prefs, the login included, and
		// credits_bool keeps the menu locked.
		Assert.Equal(0, PlayerPrefs.GetInt("control"));
		Assert.Equal(0, PlayerPrefs.GetInt("auto_login"));
		Assert.True(start_menu_touch.credits_bool);

		game.play("wait 1.1");
		// By 2.1 seconds the login pref is back; by 3.5 seconds the lock is lifted and the fade
		// object is gone.
		Assert.Equal(1, PlayerPrefs.GetInt("auto_login"));
		Assert.True(start_menu_touch.credits_bool);
		game.play("wait 1.4");
		Assert.False(start_menu_touch.credits_bool);
		Assert.Null(GameObject.Find("white_black_start_menu"));
	}

	[Fact]
	public void holding_recycle_fades_the_pad_then_white_black_fades_and_reloads_the_menu() {
		game.reset();
		Engine.Load("start_menu");
		game.play("wait 4", "tap controlTouchPad", "hold recycleTouchPad 4");
		// Four seconds of holding bring the pad's alpha to 0.26 without starting the white_black
		// fade.
		Assert.Equal(0.26f, GameObject.Find("recycleTouchPad").guiTexture.color.a, 2);
		Assert.Null(GameObject.Find("white_black"));

		game.play("hold recycleTouchPad 5");
		// After nine seconds the scheme icon is back to type1 and white_black is past half alpha;
		// ten seconds later it is gone and the menu's own fade object shows that the menu was
		// loaded again.
		Assert.Equal("type1", GameObject.Find("controlTouchPad").guiTexture.texture.name);
		Assert.True(GameObject.Find("white_black").guiTexture.color.a > 0.5f);
		game.play("wait 10");
		Assert.Null(GameObject.Find("white_black"));
		Assert.NotNull(GameObject.Find("white_black_start_menu"));
	}

	[Fact]
	public void the_stage_fade_clears_and_removes_itself() {
		game.reset();
		Engine.Load("loading_screen_stage");
		game.play("wait 2");
		GUITexture fade = GameObject.Find("white_black_menu").guiTexture;
		Assert.Equal(1920, fade.pixelInset.width);
		Assert.Equal(0.2f, fade.color.a, 2);
		game.play("wait 1");
		// The stage fade spans the 1920-pixel screen, is at alpha 0.2 two seconds in, and has
		// destroyed itself by three.
		Assert.Null(GameObject.Find("white_black_menu"));
	}
}

/*
 * Plays the start menu after its opening fade and taps its pads. Start loads the stage, control
 * steps the scheme pref and icon, credits toggle and lock the other pads, login signs in and out,
 * and the service pads need a login first. message reads the menu's status text, and icon reads
 * the texture name a pad shows.
 */
using UnityEngine;
using Xunit;

public class start_menu_touch_tests {
	static string message { get { return GameObject.Find("gui_text").guiText.text; } }

	static string icon(string pad) {
		return GameObject.Find(pad).guiTexture.texture.name;
	}

	/// <summary>The menu as it opens with the stored prefs, without the opening fade that wipes them.</summary>
	static void menu_without_fade() {
		Engine.Load("start_menu");
		// Deactivating the fade object before the first frame keeps the prefs set before the load,
		// which that fade would otherwise wipe.
		GameObject.Find("white_black_start_menu").SetActive(false);
	}

	static void menu() {
		game.reset();
		Engine.Load("start_menu");
		// Four seconds let the opening fade finish and unlock the menu.
		game.play("wait 4");
	}

	[Fact]
	public void start_pad_opens_the_stage() {
		menu();
		game.play("tap startTouchPad");
		Assert.Equal("loading_screen_stage", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("robot"));
	}

	[Fact]
	public void control_pad_steps_the_schemes_0_to_3_with_their_icons() {
		menu();
		// Each tap steps the scheme 0, 1, 2, 3 and back to 0, and the icon is named type followed
		// by the scheme plus one.
		foreach (var (scheme, type) in new[] { (1, "type2"), (2, "type3"), (3, "type4"), (0, "type1") }) {
			game.play("tap controlTouchPad");
			Assert.Equal(scheme, PlayerPrefs.GetInt("control"));
			Assert.Equal(type, icon("controlTouchPad"));
		}
	}

	[Fact]
	public void a_stored_scheme_outside_0_to_3_keeps_its_icon_and_never_steps() {
		game.reset();
		PlayerPrefs.SetInt("control", 7);
		menu_without_fade();
		game.play("wait 0.1", "tap controlTouchPad");
		Assert.Equal(7, PlayerPrefs.GetInt("control"));
		// Outside 0 to 3, the tap changes nothing and the pad keeps its own texture, which is
		// named after the pad.
		Assert.Equal("controlTouchPad", icon("controlTouchPad"));
	}

	[Fact]
	public void credits_show_and_hide_and_lock_every_other_pad_meanwhile() {
		menu();
		game.play("tap creditsTouchPad");
		Assert.NotNull(GameObject.Find("credits"));
		string log = game.play("tap controlTouchPad", "tap loginTouchPad", "tap achievementsTouchPad",
			"tap leaderboard_TouchPad", "tap saveTouchPad", "tap loadTouchPad", "tap startTouchPad");
		// While the credits show, none of the other taps logs, sets a message, changes a pref or
		// leaves the menu.
		Assert.Equal("", log);
		Assert.Equal("", message);
		Assert.Equal(0, PlayerPrefs.GetInt("control"));
		Assert.Equal(0, PlayerPrefs.GetInt("auto_login"));
		Assert.Equal("start_menu", Application.loadedLevelName);

		game.play("tap creditsTouchPad");
		Assert.Null(GameObject.Find("credits"));
		Assert.False(start_menu_touch.credits_bool);
	}

	[Fact]
	public void login_pad_signs_in_then_out() {
		menu();
		game.play("tap loginTouchPad");
		Assert.Equal(1, PlayerPrefs.GetInt("auto_login"));
		Assert.Equal("login_icon", icon("loginTouchPad"));
		Assert.True(GooglePlayServices.signed_in);
		Assert.Equal("log in...", message);
		// The status message clears after four seconds.
		game.play("wait 4");
		Assert.Equal("", message);

		game.play("tap loginTouchPad");
		Assert.Equal(0, PlayerPrefs.GetInt("auto_login"));
		Assert.Equal("logout_icon", icon("loginTouchPad"));
		Assert.False(GooglePlayServices.signed_in);
		Assert.Equal("log out...", message);
		// Logging out also clears the stored-time text.
		Assert.Equal("", GameObject.Find("gui_time_count").guiText.text);
	}

	[Theory]
	[InlineData("achievementsTouchPad", "achievements shown", "loading...")]
	[InlineData("leaderboard_TouchPad", "leaderboard shown", "loading...")]
	[InlineData("saveTouchPad", "save loaded", "loading...")]
	[InlineData("loadTouchPad", "save uploaded", "saving...")]
	public void service_pads_ask_for_a_login_first_then_reach_the_service(string pad, string service, string shown) {
		menu();
		// Before a login, the tap reaches no service and logs nothing.
		Assert.Equal("", game.play("tap " + pad));
		Assert.Equal("You have to login first", message);

		game.play("wait 4", "tap loginTouchPad", "wait 4");
		// After signing in, the same tap logs the service's line and shows its message.
		Assert.Contains(service, game.play("tap " + pad));
		Assert.Equal(shown, message);
	}

	[Fact]
	public void a_logged_in_menu_shows_the_stored_time_and_destroy_hides_the_player_and_locks_it() {
		game.reset();
		PlayerPrefs.SetInt("auto_login", 1);
		PlayerPrefs.SetInt("time_count", 125);
		menu_without_fade();
		Assert.Contains("signed in", game.play("wait 0.1"));
		// 125 stored seconds show as 02:05.
		Assert.Equal("02:05", GameObject.Find("gui_time_count").guiText.text);
		menu_without_fade();
		Assert.Equal("", game.play("wait 0.1")); // the login call runs once a run

		game.reset();
		PlayerPrefs.SetInt("destroy", 1);
		menu_without_fade();
		// With destroy at 1, the player object is absent, tapping start loads nothing, and credits
		// then set credits_bool without showing the credits object.
		game.play("wait 5", "tap startTouchPad", "tap creditsTouchPad");
		Assert.Null(GameObject.Find("player"));
		Assert.True(start_menu_touch.credits_bool);
		Assert.Equal("start_menu", Application.loadedLevelName);
		Assert.Null(GameObject.Find("credits"));
	}
}

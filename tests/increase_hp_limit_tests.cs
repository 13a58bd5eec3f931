/*
 * Checks the pickups that raise full HP: a stored key removes its pickup on load, and entering a
 * pickup adds 10 to fullhp, marks it used, plays its sound and removes it.
 */
using UnityEngine;
using Xunit;

public class increase_hp_limit_tests {
	[Fact]
	public void a_pickup_adds_10_to_full_hp_once_and_a_saved_key_removes_it_on_load() {
		game.reset();
		PlayerPrefs.SetInt("increase_hp_limit_07", 1);
		Engine.Load("loading_screen_stage");
		game.play("wait 1.1");
		Assert.Null(GameObject.Find("increase_hp_limit_07"));

		game.play("enter increase_hp_limit_05", "wait 0.1");
		Assert.Equal(110, SidescrollControl.fullhp);
		Assert.Equal(1, increase_hp_limit_05.isUse);
		Assert.True(GameObject.Find("increase_sound").GetComponent<AudioSource>().isPlaying);
		Assert.Null(GameObject.Find("increase_hp_limit_05"));
		// Current HP stays at 100, so the text reads 100/110.
		Assert.Equal("100/110", GameObject.Find("hp").guiText.text);
	}
}

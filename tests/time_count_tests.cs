/*
 * Counts play time on from the stored time_count pref and writes it back once gamestart is
 * cleared.
 */
using UnityEngine;
using Xunit;

public class time_count_tests {
	[Fact]
	public void counts_on_from_the_stored_time_and_stores_it_at_game_over() {
		game.reset();
		PlayerPrefs.SetInt("time_count", 100);
		time_count timer = null;
		Engine.Build(() => {
			timer = new GameObject("time_count").AddComponent<time_count>();
			timer.gui = new GameObject("time").AddComponent<GUIText>();
			timer.gui2 = new GameObject("stored_time").AddComponent<GUIText>();
		});
		Assert.Equal(100f, PlayerPrefs.GetFloat("fullHP"));
		Engine.Run(25);
		// 25 seconds on from 100 makes 125, shown as 02:05, while the pref keeps 100 until the
		// game is over.
		Assert.Equal("02:05", timer.gui.text);
		Assert.Equal(100, PlayerPrefs.GetInt("time_count"));

		time_count.gamestart = 0; // as SidescrollControl does at game over
		Engine.Run(2);
		// With gamestart at 0 the clock stops at 02:05, and 125 is stored and shown as the stored
		// time.
		Assert.Equal(125, PlayerPrefs.GetInt("time_count"));
		Assert.Equal("02:05", timer.gui.text);
		Assert.Equal("125", timer.gui2.text);
	}
}

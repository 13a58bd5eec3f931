// A plain stand-in for Google Play game services, a sign-in service that is not rebuilt here: it
// receives the messages the menu and the stage send to their `googleplayservices`, `save_data` and
// `Achievements` objects, keeps for the whole run whether the player is signed in and which
// achievements are unlocked, and logs one line for each call saying what it did.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayServices : MonoBehaviour {
	public static bool signed_in;
	public static readonly SortedSet<string> unlocked = new SortedSet<string>();

	void login() {
		signed_in = true;
		Debug.Log("Google Play: signed in");
	}

	void logout() {
		signed_in = false;
		Debug.Log("Google Play: signed out");
	}

	void achievements() {
		Debug.Log("Google Play: achievements shown, unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
	}

	void leaderboard() {
		Debug.Log("Google Play: leaderboard shown");
	}

	void volcano_area() {
		unlocked.Add("volcano_area");
		Debug.Log("Google Play: achievement volcano_area unlocked");
	}

	void laboratory_area() {
		unlocked.Add("laboratory_area");
		Debug.Log("Google Play: achievement laboratory_area unlocked");
	}

	void selection_area() {
		unlocked.Add("selection_area");
		Debug.Log("Google Play: achievement selection_area unlocked");
	}

	void upload_save() {
		Debug.Log("Google Play: save uploaded");
	}

	void load_save() {
		Debug.Log("Google Play: save loaded");
	}
}

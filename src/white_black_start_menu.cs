/*
 * Fades a full-screen overlay out on the start menu while holding the menu lock, then unlocks the
 * menu and deactivates itself. Start also wipes every PlayerPrefs key. When auto_login was 1, it
 * is restored two seconds later.
 */
using UnityEngine;
using System.Collections;

public class white_black_start_menu : MonoBehaviour {
	public	GameObject gui;

	public GameObject player;
	public GUIText gui_time_count;
	void  Start (){
		
		// auto_login is read before DeleteAll wipes it, so the coroutine can write it back.
		if(PlayerPrefs.GetInt("auto_login") == 1) StartCoroutine(autologin());
		
		start_menu_touch.credits_bool = true;
		Rect inset = gui.guiTexture.pixelInset;
		inset.width = Screen.width;
		gui.guiTexture.pixelInset = inset;

		inset = gui.guiTexture.pixelInset;
		inset.height = Screen.height;
		gui.guiTexture.pixelInset = inset;
		
			
			player.SetActive(true);
		
		PlayerPrefs.DeleteAll();

	}

	void Update(){		
		// The check comes before the decrement. From alpha 1, the lock is released and the object
		// switched off about 400 frames later.
		if(gui.guiTexture.color.a < 0.0001f){
			start_menu_touch.credits_bool = false;
			enabled = false;
			gameObject.SetActive(false);
		}
		
		Color cb = gui.guiTexture.color;
		cb.a -= 0.0025f;
		gui.guiTexture.color = cb;
	}
	
	IEnumerator autologin() {

	    // Time to pause in seconds
	    yield return new WaitForSeconds(2);
	    PlayerPrefs.SetInt("auto_login", 1);
	    
		// After DeleteAll, GetInt returns 0 for a missing key, so this shows 00:00 unless
		// time_count has been written since.
		gui_time_count.guiText.text = string.Format("{0:00}:{1:00}", 
		PlayerPrefs.GetInt("time_count")/60, 
		PlayerPrefs.GetInt("time_count")%60 );

	}
}

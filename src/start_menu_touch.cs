/*
 * Runs the start menu by polling touch pads and reading and writing PlayerPrefs flags such as
 * auto_login, control and destroy. Start stretches the credits overlay to the screen and restores
 * the login and control icons from saved values. Update checks each pad only on the frame a tap
 * begins. The static credits_bool works as a shared menu lock: each action sets it, and guidelay
 * clears it and the status text four seconds later. white_black_start_menu also sets and clears
 * the same lock.
 */
using UnityEngine;
using System.Collections;

public class start_menu_touch : MonoBehaviour {
	public Joystick startTouchPad;
	public Joystick controlTouchPad;	
	public Joystick recycleTouchPad;	
	public Joystick creditsTouchPad;	
	public Joystick achievementsTouchPad;	
	public Joystick leaderboard_TouchPad;	
	public Joystick loginTouchPad;	
	public Joystick saveTouchPad;	
	public Joystick loadTouchPad;	
	public GameObject player;	
	public GameObject gui_group;	
	public GameObject white_black;	
	public Texture type1;	
	public Texture type2;	
	public Texture type3;	
	public Texture type4;
	public Texture login_icon;
	public Texture logout_icon;
	public GameObject credits_gui;	
	public static bool credits_bool;	
	private bool recycle_off;
	public GameObject googleplayservices;
	public GUIText gui_text;
	public GUIText gui_time_count;
	public GameObject save_data;
	
	void  Start (){

		// Rect is a struct, so the inset is copied, edited and assigned back. Width and height are
		// done in two passes to stretch the overlay over the whole screen.
		Rect inset = credits_gui.guiTexture.pixelInset;
		inset.width = Screen.width;
		credits_gui.guiTexture.pixelInset = inset;

		inset = credits_gui.guiTexture.pixelInset;
		inset.height = Screen.height;
		credits_gui.guiTexture.pixelInset = inset;
		
		if(PlayerPrefs.GetInt("auto_login") == 1){
			loginTouchPad.guiTexture.texture = login_icon;
			
			// islogin is set before login is sent, so later Starts skip the login while it stays
			// true.
			if(autologin_count.islogin == false){
				autologin_count.islogin = true;
				// Locking here blocks every lock-checked pad until guidelay runs. When destroy is
				// nonzero, no delay is started here.
				credits_bool = true;
				googleplayservices.SendMessage("login");	
				
				if(PlayerPrefs.GetInt("destroy") == 0){
					gui_text.guiText.text = "log in...";
					StartCoroutine(guidelay());
				}
			}
		}
		else{
			loginTouchPad.guiTexture.texture = logout_icon;
		}
		
		
		// Values 0 to 3 pick type1 to type4; any other value leaves the icon as it is.
		if(PlayerPrefs.GetInt("control") == 0){
			controlTouchPad.guiTexture.texture = type1;
		}
		else if(PlayerPrefs.GetInt("control") == 1){
			controlTouchPad.guiTexture.texture = type2;
		}
		else if(PlayerPrefs.GetInt("control") == 2){
			controlTouchPad.guiTexture.texture = type3;
		}
		else if(PlayerPrefs.GetInt("control") == 3){
			controlTouchPad.guiTexture.texture = type4;
		}
		
		// This hides the player and locks the menu without starting a delay. The fade in
		// white_black_start_menu is what clears this lock.
		if(PlayerPrefs.GetInt("destroy") == 1){ 
			player.SetActive(false);
			credits_bool = true;
			}
			
	}

	void Update(){

		
		if(PlayerPrefs.GetInt("auto_login") == 1 && PlayerPrefs.GetInt("destroy") == 0 &&
		PlayerPrefs.GetInt("leaderboard_clear") == 0){
	
			// Splits total seconds into minutes and seconds; 125 shows as "02:05".
			gui_time_count.guiText.text = string.Format("{0:00}:{1:00}", 
			PlayerPrefs.GetInt("time_count")/60, 
			PlayerPrefs.GetInt("time_count")%60 );
		}
		
		// GetMouseButtonDown(0) is true only on the frame the press starts, so holding a pad fires
		// its action once. Because the lock is set, pads checked later in the same frame are
		// skipped too.
		if(Input.GetMouseButtonDown(0) && saveTouchPad.IsFingerDown() && !credits_bool){
			if(PlayerPrefs.GetInt("auto_login") == 0){
				credits_bool = true;
				gui_text.guiText.text = "You have to login first";
				StartCoroutine(guidelay());
			}
			else{
				save_data.SendMessage("load_save");
				credits_bool = true;
				gui_text.guiText.text = "loading...";
				StartCoroutine(guidelay());
			}
		}
		
		if(Input.GetMouseButtonDown(0) && loadTouchPad.IsFingerDown() && !credits_bool){
			if(PlayerPrefs.GetInt("auto_login") == 0){
				credits_bool = true;
				gui_text.guiText.text = "You have to login first";
				StartCoroutine(guidelay());
			}
			else{
				save_data.SendMessage("upload_save");
				credits_bool = true;
				gui_text.guiText.text = "saving...";
				StartCoroutine(guidelay());
			}
		}
	
		// Toggles the saved auto_login flag and the icon. Logging out also blanks the time
		// display.
		if(Input.GetMouseButtonDown(0) && loginTouchPad.IsFingerDown() && !credits_bool){
			if(PlayerPrefs.GetInt("auto_login") == 1){
				credits_bool = true;
				PlayerPrefs.SetInt("auto_login", 0);
				googleplayservices.SendMessage("logout");	
				gui_text.guiText.text = "log out...";
				gui_time_count.guiText.text = string.Empty;
				loginTouchPad.guiTexture.texture = logout_icon;
				StartCoroutine(guidelay());
			}
			else{
				credits_bool = true;
				PlayerPrefs.SetInt("auto_login", 1);
				googleplayservices.SendMessage("login");	
				gui_text.guiText.text = "log in...";
				loginTouchPad.guiTexture.texture = login_icon;
				StartCoroutine(guidelay());
			}
		}
		
		
		if(Input.GetMouseButtonDown(0) && achievementsTouchPad.IsFingerDown() && !credits_bool){
			if(PlayerPrefs.GetInt("auto_login") == 0){
				credits_bool = true;
				gui_text.guiText.text = "You have to login first";
				StartCoroutine(guidelay());
			}
			else {
				credits_bool = true;
				googleplayservices.SendMessage("achievements");
				gui_text.guiText.text = "loading...";
				StartCoroutine(guidelay());
			}
		}
		
		
		if(Input.GetMouseButtonDown(0) && leaderboard_TouchPad.IsFingerDown() && !credits_bool){
			if(PlayerPrefs.GetInt("auto_login") == 0){
				credits_bool = true;
				gui_text.guiText.text = "You have to login first";
				StartCoroutine(guidelay());
			}
			else{
				credits_bool = true;
				googleplayservices.SendMessage("leaderboard");
				gui_text.guiText.text = "loading...";
				StartCoroutine(guidelay());	
			}
		}
		
		if(Input.GetMouseButtonDown(0) &&startTouchPad.IsFingerDown() && !credits_bool){
			// The pad and this component are disabled before the scene load so no further taps are
			// handled while the level changes.
			startTouchPad.Disable();
			enabled = false;
			
			Application.LoadLevel("loading_screen_stage");
		}
		
		// This pad needs neither a tap nor a free lock. While it is held, alpha drops by 0.001
		// each frame, so from 1 it takes about a thousand frames to pass the threshold.
		// recycle_off then stops the fade for good. Only the icon is reset to type1; the saved
		// control value is unchanged.
		if(recycleTouchPad.IsFingerDown() && !recycle_off){
		
			Color cb = recycleTouchPad.guiTexture.color;
			cb.a -= 0.001f;
			recycleTouchPad.guiTexture.color = cb;
			if(recycleTouchPad.guiTexture.color.a < 0.0001f){		
				recycle_off = true;
				controlTouchPad.guiTexture.texture = type1;
				white_black.SetActive(true);
			}
		}

		// Credits is not checked against credits_bool, because a second tap has to close the
		// credits and unlock the menu; while something else locks the menu a tap does nothing.
		if(Input.GetMouseButtonDown(0) && creditsTouchPad.IsFingerDown() && PlayerPrefs.GetInt("destroy") == 0){
			if(!credits_bool){
				credits_gui.SetActive(true);
				credits_bool = true;
			}
			else if(credits_gui.activeSelf){
				credits_gui.SetActive(false);
				credits_bool = false;
			}
		}

		
		// Each tap advances the saved scheme 0→1→2→3→0 and shows its icon. A saved value outside 0
		// to 3 matches no branch, so the tap does nothing.
		if(Input.GetMouseButtonDown(0) && controlTouchPad.IsFingerDown() && !credits_bool){
		
			if(PlayerPrefs.GetInt("control") == 0){
				PlayerPrefs.SetInt("control", 1);
				controlTouchPad.guiTexture.texture = type2;				
			}

		    else if(PlayerPrefs.GetInt("control") == 1){		
				PlayerPrefs.SetInt("control", 2);
				controlTouchPad.guiTexture.texture = type3;				
			}
			
			else if(PlayerPrefs.GetInt("control") == 2){		
				PlayerPrefs.SetInt("control", 3);
				controlTouchPad.guiTexture.texture = type4;				
			}
			
			else if(PlayerPrefs.GetInt("control") == 3){		
				PlayerPrefs.SetInt("control", 0);
				controlTouchPad.guiTexture.texture = type1;				
			}
		}
	}
	
	/// <summary>
	/// Overlapping calls each clear the lock and the text after their own four seconds.
	/// </summary>
	IEnumerator guidelay() {

	    // Time to pause in seconds
	    yield return new WaitForSeconds(4.0F);
	    
	    credits_bool = false;
	    gui_text.guiText.text = string.Empty;
	}
	
}

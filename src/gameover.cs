/*
 * Centers the game-over texture, and on a click over either touch pad loads the stage or menu
 * loading screen.
 */
using UnityEngine;

public class gameover : MonoBehaviour {
	
	public Joystick restartTouchPad;
	public Joystick homeTouchPad;
	public GameObject game_over_gui;
	
	void Start () {
		
		Rect inset = game_over_gui.guiTexture.pixelInset;
		// With an 800-pixel screen and a 300-pixel inset, x becomes 400 - 150 = 250.
		inset.x =
			Screen.width/2 - game_over_gui.guiTexture.pixelInset.width/2;
		game_over_gui.guiTexture.pixelInset = inset;
		
		inset = game_over_gui.guiTexture.pixelInset;
		inset.y =
			Screen.height/2 - game_over_gui.guiTexture.pixelInset.height + 200;
		game_over_gui.guiTexture.pixelInset = inset;
	}
	
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			if(restartTouchPad.IsFingerDown()){
	        	restartTouchPad.Disable();
				
				// Disabling the script stops later frames from handling another press.
				this.enabled = false;
				
				Application.LoadLevel("loading_screen_stage");
			}
		}
		
		if(Input.GetMouseButtonDown(0)){
			if(homeTouchPad.IsFingerDown()){
	        	homeTouchPad.Disable();
				
				this.enabled = false;
				
				Application.LoadLevel("loading_screen_menu");
			}
		}
		
	}
}

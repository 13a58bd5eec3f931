/*
 * Stretches an overlay to the screen and raises its alpha by 0.0025 each frame. Ten seconds later,
 * the coroutine loads start_menu. From alpha 0, the overlay is opaque after 400 frames.
 */
using UnityEngine;
using System.Collections;

public class white_black : MonoBehaviour {
	public	GameObject gui;
	
	void  Start (){
	
		Rect inset = gui.guiTexture.pixelInset;
		inset.width = Screen.width;
		gui.guiTexture.pixelInset = inset;

		inset = gui.guiTexture.pixelInset;
		inset.height = Screen.height;
		gui.guiTexture.pixelInset = inset;
		
		StartCoroutine(Restart());
	}

	void Update(){		
		Color cb = gui.guiTexture.color;
		cb.a += 0.0025f;
		gui.guiTexture.color = cb;
	}
	IEnumerator Restart() {

	    // Time to pause in seconds
	    yield return new WaitForSeconds(10);

	    Application.LoadLevel("start_menu");	
	   
	}
}

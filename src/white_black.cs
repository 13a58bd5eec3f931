using UnityEngine;
using System.Collections;

/// <summary>
/// Fade to opaque that reloads the start menu after ten seconds.
/// </summary>
public class white_black : MonoBehaviour {
	public	GameObject gui;
	
	void  Start (){
	
		int w_scaled = Screen.width;
		Rect inset = gui.guiTexture.pixelInset;
		inset.width = w_scaled;
		gui.guiTexture.pixelInset = inset;

		int h_scaled = Screen.height;
		inset = gui.guiTexture.pixelInset;
		inset.height = h_scaled;
		gui.guiTexture.pixelInset = inset;
		
		StartCoroutine(Restart());
	}

	void Update(){		
		// 0.0025 per frame reaches full alpha in 400 frames, about 6.7 seconds at 60 fps.
		float a	= gui.guiTexture.color.a	+ 0.0025f;
		Color cb = gui.guiTexture.color;
		cb.a = a;
		gui.guiTexture.color = cb;
	}
	IEnumerator Restart() {

	    // Time to pause in seconds
	    yield return new WaitForSeconds(10);

	    Application.LoadLevel("start_menu");	
	   
	}
}

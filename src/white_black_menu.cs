/*
 * Stretches a GUITexture to fill the screen, then lowers its alpha every frame and destroys this
 * object once the texture is nearly transparent.
 */
using UnityEngine;

[System.Serializable]
public class white_black_menu : MonoBehaviour {
	public GameObject gui;

	public white_black_menu() {
	}

	public void Start () {
		// Rect is a struct, so the inset is copied, changed and assigned back.
		Rect inset = gui.guiTexture.pixelInset;
		inset.width = Screen.width;
		gui.guiTexture.pixelInset = inset;
		inset = gui.guiTexture.pixelInset;
		inset.height = Screen.height;
		gui.guiTexture.pixelInset = inset;
	}
	
	public void Update () {
		if (gui.guiTexture.color.a < 0.1f) Destroy(this.gameObject);
		Color color = gui.guiTexture.color;
		// Starting from alpha 1, about 360 frames pass before alpha drops below 0.1.
		color.a -= 0.0025f;
		gui.guiTexture.color = color;
	}

	public void Main() {
	}

}

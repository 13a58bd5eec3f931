// A small replacement for Unity's standard mobile touch pad (Joystick), not its code: a pad on a
// GUITexture with only what this game's scripts call, read from Input whenever it is asked.
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour {

	/// <summary>
	/// The finger's offset from the pad's centre over half the pad's width and height, so each axis
	/// runs -1..1; zero with no finger on the pad.
	/// </summary>
	public Vector2 position {
		get {
			int finger = finger_on_pad();
			if (finger < 0) return new Vector2(0, 0);
			Rect inset = guiTexture.pixelInset;
			Vector2 at = Input.GetTouch(finger).position;
			return new Vector2((at.x - inset.center.x) / (inset.width / 2), (at.y - inset.center.y) / (inset.height / 2));
		}
	}

	/// <summary>True while the pad is enabled and a finger is down inside it.</summary>
	public bool IsFingerDown() {
		return finger_on_pad() >= 0;
	}

	public void Disable() {
		enabled = false;
	}

	int finger_on_pad() {
		if (!enabled) return -1;
		for (int i = 0; i < Input.touchCount; i++)
			if (guiTexture.pixelInset.Contains(Input.GetTouch(i).position)) return i;
		return -1;
	}
}

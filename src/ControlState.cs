/*
 * Seven named states for touch input, from waiting to camera zoom.
 */
using UnityEngine;

public enum ControlState{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}

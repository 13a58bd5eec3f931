using UnityEngine;

/// <summary>
/// Camera that keeps to its target's x and y, shifted along x by half (follow_player sets it in the
/// mirrored section); its own z stays.
/// </summary>
public class SmoothFollow2D : MonoBehaviour {
	public Transform target;
	public static float half;
	
	void Update () {
		transform.position = new Vector3(target.position.x + half, target.position.y, transform.position.z);
	}
}

/*
 * Disables box_collider if either stair control key pref is 0; a missing key reads as 0.
 */
using UnityEngine;

public class elevator_reopen : MonoBehaviour {
	
	public BoxCollider box_collider;
	
	void Start () {
	
		if(PlayerPrefs.GetInt("stair_control_key_white") == 0){
			box_collider.enabled = false;
		}
		
		if(PlayerPrefs.GetInt("stair_control_key_black") == 0){
			box_collider.enabled = false;
		}
		
	}
}

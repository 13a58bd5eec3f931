/*
 * One-time pickup that raises SidescrollControl.fullhp by 10 on player contact and sets isUse to
 * 1.
 */
using UnityEngine;

public class increase_hp_limit_03 : MonoBehaviour {
	
	public static int isUse = 0;
	
	private GameObject sound;
	
	void Start () {
		
		isUse = 0;
		
		sound = GameObject.Find("increase_sound");
		
		// Removed at load once its PlayerPrefs key is 1; a missing key reads as 0.
		if(PlayerPrefs.GetInt("increase_hp_limit_03") == 1){
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Player"){
			SidescrollControl.fullhp += 10;
			isUse = 1;
			sound.GetComponent<AudioSource>().Play();
			Destroy(this.gameObject);
		}
	}
}

/*
 * Renders this object only while a collider tagged light_trap overlaps its trigger.
 */
using UnityEngine;

public class invisible_stair : MonoBehaviour {

	void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "light_trap"){
			this.renderer.enabled = true;
		}		
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "light_trap"){
			this.renderer.enabled = false;
		}	
	}
}

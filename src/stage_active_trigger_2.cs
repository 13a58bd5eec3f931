/*
 * Shows objects only while a Player-tagged collider is inside this trigger: entering activates
 * object_1 and the optional object_2, and leaving hides object_1.
 */
using UnityEngine;

[System.Serializable]
public class stage_active_trigger_2 : MonoBehaviour {
	public GameObject object_1;
	public GameObject object_2;

	public stage_active_trigger_2() {
	}

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			object_1.gameObject.SetActive (true);
			if (object_2 != null)
				object_2.gameObject.SetActive (true);
		}
	}

	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "Player")
			object_1.gameObject.SetActive (false);
	}

	public void Main() {
	}

}

/*
 * Activates the assigned objects when a Player-tagged collider enters this trigger; they stay
 * active, since nothing here turns them off.
 */
using UnityEngine;

[System.Serializable]
public class stage_active_trigger_1 : MonoBehaviour {
	public GameObject object_1;
	public GameObject object_2;

	public stage_active_trigger_1() {
	}

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			object_1.gameObject.SetActive (true);
			// object_2 is optional, while object_1 must be assigned.
			if (object_2 != null)
				object_2.gameObject.SetActive (true);
		}
	}

	public void Main() {
	}

}

using UnityEngine;

[System.Serializable]
public class stage_1a_active_trigger : MonoBehaviour {
	public GameObject stage_2;

	public stage_1a_active_trigger() {
	}

	public void OnTriggerEnter (Collider other) {
		// Fires only when the player enters while door_control_key.isOpen equals exactly 1.
		if (other.gameObject.tag == "Player" && door_control_key.isOpen == 1)
			stage_2.gameObject.SetActive (true);
	}

	public void Main() {
	}

}

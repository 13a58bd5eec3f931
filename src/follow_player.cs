using UnityEngine;

public class follow_player : MonoBehaviour {
	
	public GameObject player;
	public GameObject player_body;
	public Animator player_animator;
	
	public GameObject falsePlayer;
	public GameObject falsePlayer_body;
	public Animator falsePlayer_animator;
	
	public BoxCollider box_collider;
	public GameObject false_stair;
	
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Player"){
			
			SmoothFollow2D.half = 5;
			
			box_collider.center = new Vector3(box_collider.center.x, box_collider.center.y, 23);
      	           box_collider.size = new Vector3(box_collider.size.x, box_collider.size.y, 52);
			false_stair.SetActive(false);	
		}
		
	}
	
	void OnTriggerStay(Collider other){
		
		if(other.gameObject.tag == "Player"){	
			
			falsePlayer.transform.position = new Vector3(player.transform.position.x * -1 + 448.3f, 
					falsePlayer.transform.position.y, falsePlayer.transform.position.z);	
			falsePlayer.transform.position = new Vector3(falsePlayer.transform.position.x, 
					player.transform.position.y, falsePlayer.transform.position.z);	
			
			falsePlayer_body.transform.eulerAngles = new Vector3(falsePlayer_body.transform.eulerAngles.x, 
				player_body.transform.eulerAngles.y * -1, falsePlayer_body.transform.eulerAngles.z);
			
			// Flags are set from the player's base-layer state. Only idle clears isMove and
			// isJump, and isFail is never cleared in this class.
			if(player_animator.GetCurrentAnimatorStateInfo(0).IsName("move")){
				falsePlayer_animator.SetBool("isMove", true);
			}
			
			if(player_animator.GetCurrentAnimatorStateInfo(0).IsName("jump")){
				falsePlayer_animator.SetBool("isJump", true);
			}
			
			if(player_animator.GetCurrentAnimatorStateInfo(0).IsName("fail")){
				falsePlayer_animator.SetBool("isFail", true);
			}
			
			if(player_animator.GetCurrentAnimatorStateInfo(0).IsName("idle")){
				falsePlayer_animator.SetBool("isMove", false);
				falsePlayer_animator.SetBool("isJump", false);
			}
			
		}		
	}	
	
	void OnTriggerExit(Collider other){
		
		if(other.gameObject.tag == "Player"){
			
			SmoothFollow2D.half = 0;
			
			box_collider.center = new Vector3(box_collider.center.x, box_collider.center.y, 0);
         		box_collider.size = new Vector3(box_collider.size.x, box_collider.size.y, 1);
			falsePlayer.transform.position = new Vector3(-1000, falsePlayer.transform.position.y, falsePlayer.transform.position.z);
			falsePlayer.transform.position = new Vector3(falsePlayer.transform.position.x, 0, falsePlayer.transform.position.z);
		}
		
	}
	
}

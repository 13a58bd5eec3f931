/*
 * Moves the elevator each physics step while the player stands in its trigger, until its local
 * position passes limit on the axis picked in Start. Entering turns on the shared elevator_sound
 * source and enlarges the trigger box. Leaving turns the sound off, then half a second later
 * shrinks the box back and snaps local x and y to 0.
 */
using UnityEngine;
using System.Collections;

public class elevator : MonoBehaviour {

	public float updown;
	public float leftright;
	public float limit;
	public BoxCollider box_collider;
	/// <summary>
	/// Plans 1 and 2 stop at limit on local y, going up or down. Plans 3 and 4 stop at limit on
	/// local x, going right or left. Plan 0, left when both speeds are zero, matches no branch, so
	/// the elevator never moves.
	/// </summary>
	private int plan;
	
	private GameObject sound;
	
	void Start(){
		
		sound = GameObject.Find("elevator_sound");
		
		if(updown > 0) plan = 1; 
		if(updown < 0) plan = 2;
		if(leftright > 0) plan = 3;
		if(leftright < 0) plan = 4;
		
		// These overrides make the sign of updown win whenever it is nonzero. For example, updown
		// 2 and leftright -1 sets plan to 1, then 4, then 2, and finally 1.
		if(updown != 0 && leftright > 0) plan = 1;
		if(updown != 0 && leftright < 0) plan = 2; 
		if(updown > 0 && leftright < 0) plan = 1;
		if(updown < 0 && leftright > 0) plan = 2;
	}
	
	void OnTriggerEnter(Collider other){

        if (other.gameObject.tag == "Player")	
		{			
			
			sound.GetComponent<AudioSource>().enabled = true;	
			
			box_collider.center = new Vector3(box_collider.center.x, box_collider.center.y, 4);
      	    box_collider.size = new Vector3(box_collider.size.x, box_collider.size.y, 6);
			box_collider.size = new Vector3(box_collider.size.x, 3, box_collider.size.z);
			
        }
    }
	
	void OnTriggerStay(Collider other){

        if (other.gameObject.tag == "Player")		
		{
			if(plan == 1){
				// Each step translates in local space by leftright on y and updown on z, scaled by
				// deltaTime. Reaching limit only silences the sound.
				if (transform.localPosition.y < limit)
					transform.Translate(0, leftright*Time.deltaTime, updown*Time.deltaTime);
				else
					sound.GetComponent<AudioSource>().enabled = false;
			}
			if(plan == 2){
				if (transform.localPosition.y > limit)
					transform.Translate(0, leftright*Time.deltaTime, updown*Time.deltaTime);
				else
					sound.GetComponent<AudioSource>().enabled = false;
			}
			if(plan == 3){
				if (transform.localPosition.x < limit)
					transform.Translate(0, leftright*Time.deltaTime, updown*Time.deltaTime);
				else
					sound.GetComponent<AudioSource>().enabled = false;
			}
			if(plan == 4){
				if (transform.localPosition.x > limit)
					transform.Translate(0, leftright*Time.deltaTime, updown*Time.deltaTime);
				else
					sound.GetComponent<AudioSource>().enabled = false;
			}
        }
    }
	
	IEnumerator OnTriggerExit(Collider other){
		
		if (other.gameObject.tag == "Player")
		{
			
			sound.GetComponent<AudioSource>().enabled = false;
			
			yield return new WaitForSeconds (0.5f);
			
			box_collider.center = new Vector3(box_collider.center.x, box_collider.center.y, 1.5f);
         	box_collider.size = new Vector3(box_collider.size.x, box_collider.size.y, 1);
         	box_collider.size = new Vector3(box_collider.size.x, 2, box_collider.size.z);
			
			transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
			transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
		}
	}
	
}

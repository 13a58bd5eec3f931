/*
 * Switches between two sets of doors when the player touches this object, keeping the current
 * state in one static value shared by every instance. Start finds the doors, the sound object and
 * the control objects by name and tag, and sets the first state from a stored PlayerPrefs value.
 * Each touch plays the sound, swaps which doors are open, recolours the controls and briefly
 * switches cameras. The reset coroutine then restores the original camera.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable()]
public class door_control_key : MonoBehaviour
{
	/// <summary>
	/// isAssign starts true and only Main turns it off, when oldcam is null.
	/// </summary>
	public door_control_key()
	{
		this.isAssign = true;
	}

	public virtual void Start()
	{
		this.sound = GameObject.Find("open_close_sound");
		this.door_a = GameObject.FindGameObjectsWithTag("door_a");
		this.door_b = GameObject.FindGameObjectsWithTag("door_b");
		this.door_control = GameObject.FindGameObjectsWithTag("door_control");
		// GetInt returns 0 for a missing key, so a stored 0 or no key starts with the b doors open
		// and this object green. Any other value opens the a doors and shows red.
		if (PlayerPrefs.GetInt("door_control_key_isOpen") == 0) 
		{
			door_control_key.isOpen = 0;
			
			foreach (GameObject door in this.door_b)
			{
				door.animation.Play("open");
			}
			this.renderer.material = this.green_ball;
		}
		else
		{
			door_control_key.isOpen = 1;
			
			foreach (GameObject door in this.door_a)
			{
				door.animation.Play("open");
			}
			this.renderer.material = this.red_ball;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// From state 0, a touch opens the a doors, closes the b doors, turns every control red
			// and sets 1. The else branch does the reverse, with green, and sets 0.
			if (door_control_key.isOpen == 0)
			{
				this.sound.GetComponent<AudioSource>().Play();
				
				foreach (GameObject door in this.door_a)
				{
					door.animation.Play("open");
				}
				
				foreach (GameObject door in this.door_b)
				{
					door.animation.Play("close");
				}
				
				foreach (GameObject control in this.door_control)
				{
					control.renderer.material = this.red_ball;
				}
				
				// The camera swap happens only while isAssign is true, so a missing oldcam is
				// never dereferenced once Main has run.
				if (this.isAssign)
				{
					this.oldcam.GetComponent<Camera>().enabled = false;
					this.newcam_a.GetComponent<Camera>().enabled = true;
					this.newcam_b.GetComponent<Camera>().enabled = true;
				}
				door_control_key.isOpen = 1;
				// A new touch restarts the timer, so the cameras switch back 3 seconds after the last touch.
				StopAllCoroutines();
				StartCoroutine(this.reset());
			}
			else
			{
				this.sound.GetComponent<AudioSource>().Play();
				
				foreach (GameObject door in this.door_a)
				{
					door.animation.Play("close");
				}
				
				foreach (GameObject door in this.door_b)
				{
					door.animation.Play("open");
				}
				
				foreach (GameObject control in this.door_control)
				{
					control.renderer.material = this.green_ball;
				}
				
				if (this.isAssign)
				{
					this.oldcam.GetComponent<Camera>().enabled = false;
					this.newcam_a.GetComponent<Camera>().enabled = true;
					this.newcam_b.GetComponent<Camera>().enabled = true;
				}
				door_control_key.isOpen = 0;
				StopAllCoroutines();
				StartCoroutine(this.reset());
			}
		}
	}

	/// <summary>
	/// Waits 3 seconds, then turns oldcam back on and both new cameras off, undoing the swap made
	/// in OnTriggerEnter.
	/// </summary>
	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(3);
		if (this.isAssign)
		{
			this.oldcam.GetComponent<Camera>().enabled = true;
			this.newcam_a.GetComponent<Camera>().enabled = false;
			this.newcam_b.GetComponent<Camera>().enabled = false;
		}
	}
	
	public virtual void Main()
	{
		if (this.oldcam == null)
		{
			this.isAssign = false;
		}
	}
	
	private GameObject[] door_a;
	private GameObject[] door_b;
	private GameObject[] door_control;
	private GameObject sound;
	/// <summary>
	/// Being static, one value is shared by all instances, so touching any one of them decides what
	/// the next touch on another one does.
	/// </summary>
	[NonSerialized()]
	public static int isOpen;
	public GameObject oldcam;
	public GameObject newcam_a;
	public GameObject newcam_b;
	public Material green_ball;
	public Material red_ball;
	public bool isAssign;
}

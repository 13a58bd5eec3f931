using UnityEngine;
using System.Collections;

// This script is used for controlling your character in a side scrolling game.

// make sure this script has a CharacterController attached
[System.Serializable]
[RequireComponent(typeof(CharacterController))]

public class SidescrollControl : MonoBehaviour {
	
	// create reference variables for our touch pads
	// you need to call these from the editor, or the game wont work. 
	// these variable will only work if you reference the proper touch pads.
	public Joystick rightTouchPad;
	public Joystick jumpTouchPad;
	public Joystick leftTouchPad;
	public Joystick fullTouchPad;
	public Joystick joystickPad;
	
	
	public GameObject player;
	public Animator player_animator;
	public GameObject body;
	
	public Texture hp_full;
	public Texture hp_4;
	public Texture hp_3;
	public Texture hp_2;
	public Texture hp_1;
	public Texture hp_0;
	
	public GameObject explosion;
	public GameObject down;
	public GameObject walk_sound;
	public GameObject push_sound;
	public GameObject jump_sound;
	public GameObject open_close_sound;
	public GameObject red_blob_light_sound;
	public GameObject stage_1_sound;
	public GameObject stage_2_sound;
	public GameObject stage_3_sound;
	public GameObject stage_4_sound;
	
	public GameObject the_robot_with_bone;
	public GameObject the_robot_dead;
	
	public GameObject box;
	public GameObject stage_2_trap;
	
	// create public variables for player speed, and jumping
	public float runSpeed = 1.0F;
	public float forwardSpeed = 4.0F;
	public float backwardSpeed = 4.0F;
	public float inAirMultiplier = 0.25F; // Limits the ability to change direction while jumping
	public float jumpSpeed = 16.0F;
	
	// private variables
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 velocity;
	private bool canJump = true;
	
	private GameObject Achievements;
	
	public GUIText hp;
	public GUITexture hpbar;
	
	[System.NonSerialized]
	public static float HP;
	[System.NonSerialized]
	public static float fullhp;
	
	public float droprate_move = 1;
	public float droprate_jump = 5;
	public float light_trap_num = 10;
	
	public GameObject gameover;
	
	public GameObject explosive;
	
	/// <summary>
	/// Runs as a coroutine. It restores the saved position and sets up the control layout chosen by
	/// the "control" pref (0 to 3); pads are switched on only after a one-second wait. Any other
	/// pref value lays out nothing and leaves every pad as it was set in the editor.
	/// </summary>
	IEnumerator Start () 
	{
		Achievements = GameObject.Find("Achievements");
		
		// PlayerPrefs.GetFloat returns 0 when "fullHP" was never saved, so HP starts at 0 and the
		// first Update ends the game.
		fullhp = PlayerPrefs.GetFloat("fullHP");
		HP = PlayerPrefs.GetFloat("fullHP");
		
		
		float player_position_x = PlayerPrefs.GetFloat("player_position_x");
		float player_position_y = PlayerPrefs.GetFloat("player_position_y");
		
		Vector3 player_pos = player.transform.position;
		player_pos.x = player_position_x;
		player.transform.position = player_pos;
		
		player_pos = player.transform.position;
		player_pos.y = player_position_y;
		player.transform.position = player_pos;
		
		// assign proper components
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		
		// get a ref to the PlayerSpawn
		GameObject playerSpawn = GameObject.Find ("PlayerSpawn");
		
		// When a PlayerSpawn exists, it overrides this object's position after the saved
		// coordinates were applied to player.
		if (playerSpawn)
		{
			// make the players transform identical to the player spawns
			thisTransform.position = playerSpawn.transform.position;
		}
		
		Rect leftInset;
		Rect jumpInset;
		Rect rightInset;
		Rect fullInset;
		Rect joystickInset;
		
		switch(PlayerPrefs.GetInt("control"))
		{
			case 0 : 
			
				// make the left touchpad fullscreen
				leftInset = leftTouchPad.guiTexture.pixelInset;
				// Screen sizes use integer division. At 1080 px wide, the left pad is 270 wide at
				// its editor x, the right pad starts at 270, and the jump pad covers 540 to 1080.
				leftInset.width = Screen.width/4;
				leftInset.height = Screen.height;
				leftTouchPad.guiTexture.pixelInset = leftInset;
				
				// make the jump touchpad fulscreen
				jumpInset = jumpTouchPad.guiTexture.pixelInset;
				jumpInset.x = Screen.width/2;
				jumpInset.width = Screen.width/2;
				jumpInset.height = Screen.height;
				jumpTouchPad.guiTexture.pixelInset = jumpInset;
				
				// make the right touchpad fullscreen
				rightInset = rightTouchPad.guiTexture.pixelInset;
				rightInset.x = Screen.width/4;
				rightInset.width = Screen.width/4;
				rightInset.height = Screen.height;
				rightTouchPad.guiTexture.pixelInset = rightInset;
				
				fullTouchPad.enabled = false;
				joystickPad.enabled = false;
				
				yield return new WaitForSeconds(1);
				
				leftTouchPad.enabled = true;
				jumpTouchPad.enabled = true;
				rightTouchPad.enabled = true;
				
				break;
			
			case 1 :
				
				// relocate and resize the left pad
				leftInset = leftTouchPad.guiTexture.pixelInset;
				// Both move pads sit in the right half at half height. At 1920 wide, left is at
				// 960 and right is at 1440, each 480 wide.
				leftInset.x = Screen.width/2;
				leftInset.width = Screen.width/4;
				leftInset.height = Screen.height/2;
				leftTouchPad.guiTexture.pixelInset = leftInset;
				
				// resize and reposition the jump pad
				jumpInset = jumpTouchPad.guiTexture.pixelInset;
				jumpInset.x = Screen.width/2;
				jumpInset.y = Screen.height/2;
				jumpInset.width = Screen.width/2;
				jumpInset.height = Screen.height;
				jumpTouchPad.guiTexture.pixelInset = jumpInset;
				
				// reposition the right pad
				rightInset = rightTouchPad.guiTexture.pixelInset;
				rightInset.x = Screen.width-(Screen.width/4);
				rightInset.width = Screen.width/4;
				rightInset.height = Screen.height/2;
				rightTouchPad.guiTexture.pixelInset = rightInset;
				
				fullTouchPad.enabled = false;
				joystickPad.enabled = false;
				
				yield return new WaitForSeconds(1);
				
				leftTouchPad.enabled = true;
				jumpTouchPad.enabled = true;
				rightTouchPad.enabled = true;
				
				break;
				
			case 2 :
			
				leftTouchPad.enabled = false;
				jumpTouchPad.enabled = false;
				rightTouchPad.enabled = false;
				joystickPad.enabled = false;
				
				fullInset = fullTouchPad.guiTexture.pixelInset;
				fullInset.width = Screen.width;
				fullInset.height = Screen.height;
				fullTouchPad.guiTexture.pixelInset = fullInset;
				
				yield return new WaitForSeconds(1);
				
				fullTouchPad.enabled = true;
				
				break;
				
			case 3 :
				// reposition and resize the jump touchpad
				leftTouchPad.enabled = false;
				fullTouchPad.enabled = false;
				rightTouchPad.enabled = false;
				
				jumpInset = jumpTouchPad.guiTexture.pixelInset;
				jumpInset.x = Screen.width/2;
				jumpInset.width = Screen.width/2;
				jumpInset.height = Screen.height;
				jumpTouchPad.guiTexture.pixelInset = jumpInset;
				
				joystickInset = joystickPad.guiTexture.pixelInset;
				joystickInset.x = Screen.width/9;
				joystickInset.y = Screen.height/9;
				joystickInset.width = Screen.width/8;
				// Height is taken from Screen.width so the joystick pad stays square.
				joystickInset.height = Screen.width/8;
				joystickPad.guiTexture.pixelInset = joystickInset;
				
				yield return new WaitForSeconds(1);
				
				jumpTouchPad.enabled = true;
				joystickPad.enabled = true;
				
				break;
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		switch(other.gameObject.tag)
		{
			// Touching a trap ends the game whatever HP is left; the HP text is still forced to 0
			// by OnEndGame.
			case "trap":
				PlayerPrefs.SetInt("gameover", 1);
				this.gameover.SetActive(true);
				time_count.gamestart = 0;
		
				OnEndGame();
				break;
			
			case "box":
				player_animator.SetBool("isPush",true);
				push_sound.GetComponent<AudioSource>().enabled = true;
				
				break;
			
			case "platform":
				// While on a platform, this object is parented to it so it rides along. On exit it
				// is parented back under player.
				transform.parent = other.transform;
				break;
				
			case "light_trap":
				red_blob_light_sound.GetComponent<AudioSource>().enabled = true;
		
				break;
				
			case "stage_1":
				stage_1_sound.GetComponent<AudioSource>().enabled = true;
				break;
				
			case "stage_2":
				stage_2_sound.GetComponent<AudioSource>().enabled = true;
				box.SetActive(true);
				// Achievements is looked up by name in Start, so an object named "Achievements"
				// must exist whenever auto_login is 1.
				if(PlayerPrefs.GetInt("auto_login") == 1)
				{
					Achievements.SendMessage("volcano_area");
				}
				break;
			
			case "stage_2_trap":
				stage_2_trap.SetActive(true);
				break;
				
			case "stage_3":
				stage_3_sound.GetComponent<AudioSource>().enabled = true;
				if(PlayerPrefs.GetInt("auto_login") == 1)
				{
					Achievements.SendMessage("laboratory_area");
				}
				break;
				
			case "stage_4":
				stage_4_sound.GetComponent<AudioSource>().enabled = true;
				if(PlayerPrefs.GetInt("auto_login") == 1)
				{
					Achievements.SendMessage("selection_area");
					Achievements.SendMessage("leaderboard");
				}
				break;
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		switch(other.gameObject.tag)
		{
			case "light_trap":
				
				// Drains light_trap_num HP per second while inside. With the default of 10,
				// staying 2 seconds costs 20 HP.
				HP -= (light_trap_num * Time.deltaTime);
				break;
		}
	}
	
	void OnTriggerExit(Collider other) {
	
		switch(other.gameObject.tag)
		{
			case "box":
				player_animator.SetBool("isPush",false);
				push_sound.GetComponent<AudioSource>().enabled = false;
				
				break;
			
			case "platform":
				transform.parent = player.transform;
				break;
				
			case "light_trap":
				red_blob_light_sound.GetComponent<AudioSource>().enabled = false;
		
				break;
				
			case "stage_1":
				stage_1_sound.GetComponent<AudioSource>().enabled = false;
				break;
				
			case "stage_2":
				stage_2_sound.GetComponent<AudioSource>().enabled = false;
				box.SetActive(false);
				break;
			
			case "stage_2_trap":
				stage_2_trap.SetActive(false);
				break;
				
			case "stage_3":
				stage_3_sound.GetComponent<AudioSource>().enabled = false;
				break;
				
			case "stage_4":
				stage_4_sound.GetComponent<AudioSource>().enabled = false;
				break;
		}
	
	}
	
	/// <summary>
	/// Plays an explosion and hides the body if airborne, or the fail animation if grounded. It
	/// then disables all pads and this component, so Update stops and game over cannot run twice.
	/// </summary>
	void OnEndGame()
	{
		if(!character.isGrounded)
		{
			Instantiate(explosive, transform.position, transform.rotation);
			
			explosion.GetComponent<AudioSource>().Play();
			
			body.SetActive(false);
		
		}
		else
		{
			player_animator.SetBool("isFail",true);
			down.GetComponent<AudioSource>().Play();
		}
		
		hp.guiText.text = "0/" + fullhp;
		hpbar.guiTexture.texture = hp_0;
		
		leftTouchPad.Disable();
		rightTouchPad.Disable();
		jumpTouchPad.Disable();
		joystickPad.Disable();
		fullTouchPad.Disable();
		
		enabled = false;
	}
	
	void recycle_robot()
	{
		hp.guiText.enabled = false;
		hpbar.guiTexture.enabled = false;
		
		leftTouchPad.Disable();
		rightTouchPad.Disable();
		jumpTouchPad.Disable();
		
		StartCoroutine(recycle_robot_delay());
		
		// Spawned at the prefab's own stored position, not at this object.
		Instantiate(the_robot_with_bone, the_robot_with_bone.transform.position, the_robot_with_bone.transform.rotation);
	}
	
	IEnumerator recycle_robot_delay()
	{
		yield return new WaitForSeconds(1);
		// Update keeps running for this one second after the pads are disabled.
		enabled = false;
	}
	
	void destroy_robot()
	{
		Instantiate(the_robot_dead, transform.position, transform.rotation);
		
		hp.guiText.enabled = false;
		hpbar.guiTexture.enabled = false;
		
		leftTouchPad.Disable();
		rightTouchPad.Disable();
		jumpTouchPad.Disable();
		
		player.SetActive(false);
		enabled = false;
	}
	
	/// <summary>
	/// The move checks run in order and each assignment replaces movement. With both pads held,
	/// left wins over right, and the full pad and joystick win over both. Every held direction
	/// drains droprate_move HP per second.
	/// </summary>
	void Update () 
	{		
		// init our movement vector
		Vector3 movement = Vector3.zero;
		
		// check for right move down
		if (rightTouchPad.IsFingerDown()) 
		{
			// set our movement vector X value to the right pad
			movement = Vector3.right * forwardSpeed * runSpeed;
			
			//Actions
			player_animator.SetBool("isMove",true);
			walk_sound.GetComponent<AudioSource>().enabled = true;
			
			//Turn the body until it faces the movement direction.
			if(body.transform.eulerAngles.y <= 280 && body.transform.eulerAngles.y >= 90)
			{
				Vector3 bodyAngles = body.transform.eulerAngles;
				bodyAngles.y = body.transform.eulerAngles.y - 120 * Time.deltaTime;
				body.transform.eulerAngles = bodyAngles;
			}
			
			//Decrease HP
			HP -= droprate_move * Time.deltaTime;
		}
		
		if (leftTouchPad.IsFingerDown()) 
		{
			movement = Vector3.left * backwardSpeed * runSpeed;
			//Actions
			player_animator.SetBool("isMove",true);
			walk_sound.GetComponent<AudioSource>().enabled = true;
			
			//Turn the body until it faces the movement direction.
			if(body.transform.eulerAngles.y >= 80 && body.transform.eulerAngles.y <= 270)
			{
				Vector3 bodyAngles = body.transform.eulerAngles;
				bodyAngles.y = body.transform.eulerAngles.y + 120 * Time.deltaTime;
				body.transform.eulerAngles = bodyAngles;
			}
			
			//Decrease HP
			HP -= droprate_move * Time.deltaTime;
		}
		
		// Tied to the control scheme so the idle pads of other schemes do not cancel the walk
		// animation.
		if(!leftTouchPad.IsFingerDown() && !rightTouchPad.IsFingerDown() && PlayerPrefs.GetInt("control") < 2)
		{
			player_animator.SetBool("isMove",false);
			walk_sound.GetComponent<AudioSource>().enabled = false;
		}
		
		//Full
		if (fullTouchPad.position.x < 0) 
		{
			// Both directions of the full pad and the joystick use backwardSpeed.
			movement = Vector3.right * backwardSpeed * -runSpeed;
			
			//Actions
			player_animator.SetBool("isMove",true);
			walk_sound.GetComponent<AudioSource>().enabled = true;
			
			//Turn the body until it faces the movement direction.
			if(body.transform.eulerAngles.y >= 80 && body.transform.eulerAngles.y <= 270)
			{
				Vector3 bodyAngles = body.transform.eulerAngles;
				bodyAngles.y = body.transform.eulerAngles.y + 120 * Time.deltaTime;
				body.transform.eulerAngles = bodyAngles;
			}
			
			//Decrease HP
			HP -= droprate_move * Time.deltaTime;
		}
		if (fullTouchPad.position.x > 0) 
		{
			movement = Vector3.right * backwardSpeed * runSpeed;
			
			//Actions
			player_animator.SetBool("isMove",true);
			walk_sound.GetComponent<AudioSource>().enabled = true;
			
			//Turn the body until it faces the movement direction.
			if(body.transform.eulerAngles.y <= 280 && body.transform.eulerAngles.y >= 90)
			{
				Vector3 bodyAngles = body.transform.eulerAngles;
				bodyAngles.y = body.transform.eulerAngles.y - 120 * Time.deltaTime;
				body.transform.eulerAngles = bodyAngles;
			}
			
			//Decrease HP
			HP -= droprate_move * Time.deltaTime;
		}
		
		if (fullTouchPad.position.x == 0 && PlayerPrefs.GetInt("control") == 2) 
		{
			player_animator.SetBool("isMove",false);
			walk_sound.GetComponent<AudioSource>().enabled = false;
		}
		
		//Joystick
		if (joystickPad.position.x < -0.5f) 
		{
			movement = Vector3.right * backwardSpeed * -runSpeed;
			
			//Actions
			player_animator.SetBool("isMove",true); 
			walk_sound.GetComponent<AudioSource>().enabled = true;
			
			//Turn the body until it faces the movement direction.
			if(body.transform.eulerAngles.y >= 80 && body.transform.eulerAngles.y <= 270)
			{
				Vector3 bodyAngles = body.transform.eulerAngles;
				bodyAngles.y = body.transform.eulerAngles.y + 120 * Time.deltaTime;
				body.transform.eulerAngles = bodyAngles;
			}
			
			//Decrease HP
			HP -= droprate_move * Time.deltaTime;
		}
		if (joystickPad.position.x > 0.5f) 
		{
			movement = Vector3.right * backwardSpeed * runSpeed;
			
			//Actions
			player_animator.SetBool("isMove",true);
			walk_sound.GetComponent<AudioSource>().enabled = true;
			
			//Turn the body until it faces the movement direction.
			if(body.transform.eulerAngles.y <= 280 && body.transform.eulerAngles.y >= 90)
			{
				Vector3 bodyAngles = body.transform.eulerAngles;
				bodyAngles.y = body.transform.eulerAngles.y - 120 * Time.deltaTime;
				body.transform.eulerAngles = bodyAngles;
			}
			
			//Decrease HP
			HP -= droprate_move * Time.deltaTime;
		}
		
		if (joystickPad.position.x == 0 && PlayerPrefs.GetInt("control") == 3) 
		{
			player_animator.SetBool("isMove",false);
			walk_sound.GetComponent<AudioSource>().enabled = false;
		}
		
		
		// check if we are grounded and can jump
		if (character.isGrounded) 
		{
			bool jump = false;
			
			// get a ref to the jumpTouchpad
			Joystick touchPad = jumpTouchPad;
			
			// check if user is touching the jumpTouchPad
			if (!touchPad.IsFingerDown())
			{
				// The jump flag is re-armed only while grounded and not touching the jump pad, so
				// holding the pad jumps once, not repeatedly.
				canJump = true;
			}
			
			// if the user is touching the jump pad and they are allowed to jump
			if (canJump && touchPad.IsFingerDown()) 
			{
				jump = true;
				canJump = false;
			}
			
			// A full-pad swipe above 0.5 on y jumps and shares the same canJump flag.
			if (canJump && fullTouchPad.position.y > 0.5f) 
			{
				jump = true;
				canJump = false;
			}
			
			// if we can jump
			if (jump) 
			{
				// keep the current velocity and add the jump speed
				velocity = character.velocity;
				velocity.y = jumpSpeed;
				// Flat cost per jump, not per second. The default is 5 HP each jump.
				HP -= droprate_jump;
				
				player_animator.SetBool("isJump",true);
				
				jump_sound.GetComponent<AudioSource>().Play();
			}
		} 
		else 
		{
			// apply the gravity forces based on time
			velocity.y += Physics.gravity.y * Time.deltaTime;
			// Air control is scaled down. With the defaults, 4 × 1 × 0.25 gives 1 unit per second.
			movement.x *= inAirMultiplier;
			
			player_animator.SetBool("isJump",false);
		}
		
		// add the velocity to the movement vector
		movement += velocity;
		
		// add gravity forces to movement vector
		movement += Physics.gravity;
		// apply our delta time
		movement *= Time.deltaTime;
		
		// apply the movement
		character.Move(movement);
		
		// if we are grounded then reset the
		// vertical velocity so we dont gain any speed
		if (character.isGrounded)
		{
			// Clears the accumulated fall and jump speed on landing, so it does not carry into the
			// next jump.
			velocity = Vector3.zero;
		}
		
		float fill = 0;
		
		// At HP 0 or below, fill stays 0 and the text is not refreshed, so the bar shows hp_1
		// until OnEndGame sets hp_0.
		if(HP>0)
		{
			fill = HP/fullhp;
			
			hp.guiText.text = Mathf.Ceil(HP).ToString() + "/" + fullhp;
		}
		
		
		// Thresholds are strict. A fill of exactly 0.8 matches neither of the first two checks and
		// keeps the previous texture. HP 50 of 100 gives 0.5, which shows hp_3.
		if(fill > 0.8f)
		{
			hpbar.guiTexture.texture = hp_full;
		}
		
		if(fill < 0.8f)
		{
			hpbar.guiTexture.texture = hp_4;
		}
		
		if(fill < 0.6f)
		{
			hpbar.guiTexture.texture = hp_3;
		}
		
		if(fill < 0.4f)
		{
			hpbar.guiTexture.texture = hp_2;
		}
		
		if(fill < 0.2f)
		{
			hpbar.guiTexture.texture = hp_1;
		}
		
		if(HP<=0)
		{
			PlayerPrefs.SetInt("gameover", 1);
			this.gameover.SetActive(true);
			time_count.gamestart = 0;
		
			OnEndGame();
		}
	}
	
	void OnControllerColliderHit (ControllerColliderHit hit)
	{
		// This local body shadows the body field that holds the character model.
		Rigidbody body = hit.collider.attachedRigidbody;
		
		// Pushes happen only while grounded, and only for non-kinematic rigidbodies hit from the
		// side or above.
		if (character.isGrounded)
		{
			// no rigidbody
			if (body == null || body.isKinematic)
				return;
				
			// We dont want to push objects below us
			if (hit.moveDirection.y < -0.3f) 
				return;
			
			// Calculate push direction from move direction,
			// we only push objects to the sides never up and down
			Vector3 pushDir = new Vector3 (hit.moveDirection.x, 0, hit.moveDirection.z);
			
			// If you know how fast your character is trying to move,
			// then you can also multiply the push velocity by that.
			
			// Apply the push
			body.velocity = pushDir * pushPower;
		}
	}
	
	public float pushPower = 2f;
}

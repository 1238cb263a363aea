/*
 * Runs player three: each frame it moves the CharacterController from the player-3 axes, turns the
 * view from joystick or mouse input, and checks the kill total. Physics collisions with other
 * players' bullets drain health. The lethal hit leaves a body and gun behind, credits the
 * shooter's kill and this player's death in GlobalValues, and destroys this object. A Flag-tagged
 * contact is parented behind the player instead. OnGUI draws the stats and crosshair in the
 * lower-left quarter and, once gameOver is set, the win message.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player3 : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float mousesensitivityX = 15F;
	public float mousesensitivityY = 15F;

	public float joysensitivityX = 3;
	public float joysensitivityY = 3;

	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -60F;
	public float maximumY = 60F;

	/// <summary>
	/// Accumulated pitch in degrees, clamped by Look to minimumY..maximumY (-60 to 60 by default)
	/// and applied negated, since a positive x rotation tilts the view down.
	/// </summary>
	float rotationY = 0F;

	int kills = 0;
	int deaths = 0;
	public GUISkin customSkin;

	bool gameOver = false;
	bool byebye;
	bool isPaused;
	
	public Texture2D crosshairImage;
	
	public float speed = 6.0F;
	
	
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	public Rigidbody body;
	public Rigidbody gun;

	/// <summary>
	/// Kept between frames, so in the air the last horizontal velocity carries on while gravity
	/// keeps adding to the vertical part.
	/// </summary>
	private Vector3 moveDirection = Vector3.zero;

	/// <summary>
	/// With the defaults, ten bullet hits of 10 take health from 100 to 0.
	/// </summary>
	public int health = 100;
	public int damage = 10;
	private int bullets = 10;
	
	void Start ()
		{
			// Make the rigid body not change rotation
			isDead = false;
			// Freezing rotation keeps physics contacts from tipping the body over; turning is left
			// to Look.
			if (rigidbody)
				rigidbody.freezeRotation = true;
		}

	public Transform deadSpawn;
	bool isDead;
	void Update ()
		{
			Movement ();
			Look ();
			GameOver ();
		}

	void GameOver ()
		{
			// Five kills end the match. kills3 is shared static state that other player scripts,
			// such as Player2Flag, also raise when player three kills them, and nothing here
			// resets gameOver.
			if (GlobalValues.kills3 >= 5)
				gameOver = true;
		}
		
	private void Movement()
		{
			CharacterController controller = GetComponent<CharacterController>();
			if (controller.isGrounded) {
				moveDirection = new Vector3(Input.GetAxis("Horizontal3"), 0, Input.GetAxis("Vertical3"));
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed;
				if (Input.GetButton("Jump3"))
					moveDirection.y = jumpSpeed;
			}
			
			// At 60 fps with gravity 20, vertical speed drops by about 0.33 each frame, so a jump
			// at 8 peaks after 0.4 seconds.
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
	
	private void Look()
		{
			
			float joyX = Mathf.Abs(Input.GetAxis("Joy X3"));
			float joyY = Mathf.Abs(Input.GetAxis("Joy Y3"));
			
			if (Input.GetKey (KeyCode.Escape)){
				Application.LoadLevel("mainMenu");
			}
			if (axes == RotationAxes.MouseXAndY)
			{
				
				// In the default mode both yaw and pitch come from the joystick axes scaled by the
				// mouse sensitivities, so full deflection turns 15 degrees per frame.
				float rotationX = transform.localEulerAngles.y + Input.GetAxis("Joy X3") * mousesensitivityX;
				
				rotationY += Input.GetAxis("Joy Y3") * mousesensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
			else if (axes == RotationAxes.MouseX)
			{
				// 0.05 is a dead zone for the stick; the mouse axis below is added regardless.
				if (joyX > 0.05)
					transform.Rotate(0, Input.GetAxis("Joy X3") * joysensitivityX, 0);
				
				
				transform.Rotate(0, Input.GetAxis("Mouse X3") * mousesensitivityX, 0);
			}
			else
			{
				if (joyY > 0.05)
					rotationY += Input.GetAxis("Joy Y3") * joysensitivityY;
				
				rotationY += Input.GetAxis("Mouse Y3") * mousesensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
			}
		}

	void OnCollisionEnter(Collision collision)
		{
			// Only impacts faster than 2 units per second of relative speed do anything.
			if (collision.relativeVelocity.magnitude > 2)	
				{
					// Each contact point is handled separately, so a collision with two contacts
					// against a Bullet1 collider subtracts damage twice.
					foreach (ContactPoint contact in collision.contacts) 
						{
							// After a lethal hit, this guard skips the remaining contacts, because
							// Destroy removes the object only at the end of the frame.
							if (health > 0)
								{
									//Handles Player1 hit collison
									if (contact.otherCollider.CompareTag("Bullet1") == true)					
		    						  {
		      							health -= damage;
		      							if (health <= 0)
											{
												Instantiate(body, this.transform.position, this.transform.rotation);
												Instantiate(gun, this.transform.position, this.transform.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												// The Shotgun child is destroyed first. The
												// remaining children are detached so they stay in
												// the scene after this object is destroyed.
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills1 ++;
												GlobalValues.deaths3 ++;
												Destroy(gameObject);
											}
									  }
									//Handles Player2 hit collison
									else if (contact.otherCollider.CompareTag("Bullet2") == true)					
		    						  {
		      							health -= damage;
		      							if (health <= 0)
											{
												Instantiate(body, this.transform.position, this.transform.rotation);
												Instantiate(gun, this.transform.position, this.transform.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills2 ++;
												GlobalValues.deaths3 ++;
												Destroy(gameObject);
											}
									  }
									//Handles Player4 hit collison
									else if (contact.otherCollider.CompareTag("Bullet4") == true)					
		    						  {
		      							health -= damage;
		      							if (health <= 0)
											{
												Instantiate(body, this.transform.position, this.transform.rotation);
												Instantiate(gun, this.transform.position, this.transform.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills4 ++;
												GlobalValues.deaths3 ++;
												Destroy(gameObject);
											}
									  }
									//Attaches the flag behind the player
									else if (contact.otherCollider.CompareTag("Flag") == true)
									  {
										// The flag is parented and moved onto the player. It is
										// then shifted one unit back along the player's local z
										// and turned to match, so it trails behind and moves with
										// the player.
										contact.otherCollider.gameObject.transform.parent = this.gameObject.transform;
										contact.otherCollider.gameObject.transform.position = this.transform.position;
										contact.otherCollider.gameObject.transform.localPosition += new Vector3(0f, 0f, -1f);
										contact.otherCollider.gameObject.transform.rotation = this.transform.rotation;
									  }
								}
						}

				}
		}
		float crosshairX, crosshairY;

			void OnGUI ()
				{

					// Integer division centres the crosshair in the lower-left quarter: at
					// 1920x1080 with a 64-pixel image, x = 480 - 32 = 448 and y = 270 + 540 - 32 =
					// 778.
					crosshairX = Screen.width/4 - crosshairImage.width/2;
					crosshairY = Screen.height/4 + (Screen.height / 2) - crosshairImage.height/2;

			GUI.skin = customSkin;
					GUI.color = Color.green;
					GUI.Label(new Rect(20,Screen.height / 2 + 30,1000,300), "Health: " + health);
					GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30,1000,300), "Kills: " + GlobalValues.kills3);
					GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 10,1000,300), "Deaths: " + GlobalValues.deaths3);
					GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);
						// Show the winner's kills and stop the game
					if (gameOver) {
							GUI.Label(new Rect(Screen.width/2 - 350, 80, 600, 70), "Player 3 Wins with " + GlobalValues.kills3 + " kills!");
							GUI.Label(new Rect(Screen.width/2 - 380,100,600,70), "Press Escape to go to Main Menu");
							// Stopping timeScale halts all time-scaled movement once the game is
							// over, until Escape leaves it at 1 for the menu.
							Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
						}
				}
	

}

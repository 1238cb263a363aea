using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player2Flag : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float mousesensitivityX = 15f;
	public float mousesensitivityY = 15f;

	public float joysensitivityX = 3;
	public float joysensitivityY = 3;

	public float minimumX = -360;
	public float maximumX = 360;

	public float minimumY = -60;
	public float maximumY = 60;
	
	float rotationY = 0;

	int kills = 0;
	int deaths = 0;
	public GUISkin customSkin;

	bool gameOver = false;
	bool byebye;
	bool isPaused;
	
	public Texture2D crosshairImage;
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	public Rigidbody body;
	public Rigidbody gun;

	private Vector3 moveDirection = Vector3.zero;

	public int health = 100;
	public int damage = 10;
	private int bullets = 10;

	void Start() {
		isDead = false;
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	//Variables set for the flag and deadSpawn for the player facing dead location
	public Transform flag;
	int roundedSeconds; 
	bool hasFlag = false;
	public Transform deadSpawn;
	bool isDead;

	//Update checks the left joystick and camera control
	void Update () {

		Movement ();
		Look ();
		GameOver ();
		
		//Add to global values for flag
		if(hasFlag == true){
			// Score grows by one per second of carrying, independent of frame rate; at 60 fps each
			// frame adds about 0.0167.
			GlobalValues.score2+=Time.deltaTime;
		}
	}

	//Ends the match once this player has held the flag for 59 seconds
	void GameOver () {
		if (GlobalValues.score2 >= 59f)
			gameOver = true;
	}

	//Movement portion of the script
	private void Movement ()
	{
		CharacterController controller = GetComponent<CharacterController>();
		// Input only changes direction while grounded, so the player keeps the last horizontal
		// velocity through a jump.
		if (controller.isGrounded) {
			moveDirection = new Vector3(Input.GetAxis("Horizontal2"), 0, Input.GetAxis("Vertical2"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			if (Input.GetButton("Jump2"))
				moveDirection.y = jumpSpeed;
		}
		
		// Gravity accumulates every frame, including on the ground, so the controller stays
		// pressed down and isGrounded keeps reporting true.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}

	//Camera Control Portion of the script
	private void Look()
	{
		// Absolute stick values are used as a dead zone: deflections of 0.05 or less are ignored
		// in the single-axis modes.
		float joyX = Mathf.Abs(Input.GetAxis("Joy X2"));
		float joyY = Mathf.Abs(Input.GetAxis("Joy Y2"));
		
		// Escape is checked every frame, so holding it reloads the menu scene from any state.
		if (Input.GetKey (KeyCode.Escape)){
			Application.LoadLevel("mainMenu");
		}
		if (axes == RotationAxes.MouseXAndY)
		{			
			// In the combined mode yaw is taken from the current angle with no dead zone, and the
			// mouse sensitivity scales the stick.
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Joy X2") * mousesensitivityX;
			
			rotationY += Input.GetAxis("Joy Y2") * mousesensitivityY;
			// Pitch is clamped to minimumY..maximumY (default -60..60); the X limits are not
			// applied anywhere here.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			// Pitch is negated so pushing the stick up looks up.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			if (joyX > 0.05)
				transform.Rotate(0, Input.GetAxis("Joy X2") * joysensitivityX, 0);
			
			
			transform.Rotate(0, Input.GetAxis("Mouse X2") * mousesensitivityX, 0);
		}
		else
		{
			if (joyY > 0.05)
				rotationY += Input.GetAxis("Joy Y2") * joysensitivityY;
			
			rotationY += Input.GetAxis("Mouse Y2") * mousesensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}

	//Clears the flag state when contact with the flag ends
	void OnCollisionExit(Collision collision)
		{
			// Any contact with a Flag-tagged collider ending clears the carry state, which stops
			// the score timer. A contact that ends carries no contact points, so the collider
			// itself is checked.
			if (collision.collider.CompareTag("Flag"))
				{
					hasFlag = false;
				}
		}
		
	//Detects collison for if the player has died or gets the flag
	void OnCollisionEnter(Collision collision)
		{
			//Assigns the player the flag and damages this player when hit by other players
			if (collision.relativeVelocity.magnitude > 2)	
				{
					// Only impacts faster than 2 units/s count, so resting or slow contact neither
					// damages nor picks up the flag.
					foreach (ContactPoint contact in collision.contacts) 
						{
							// Once health reaches zero further contacts in the same collision are
							// ignored.
							if (health > 0)
								{
									//Handles Player1 hit collison
									if (contact.otherCollider.CompareTag("Bullet1") == true)					
		    						{
		      							// With health 100 and damage 10, the tenth hit kills.
		      							health -= damage;
		      							if (health <= 0)
											{
												// The dropped body and gun spawn at deadSpawn, which
												// must be assigned or this throws.
												Instantiate(body, deadSpawn.position, deadSpawn.rotation);
												Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
												// The "Shotgun" child must exist; it is destroyed
												// before the remaining children are detached so it
												// does not survive as a loose object.
												Destroy(transform.FindChild("Shotgun").gameObject);
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills1 ++;
												GlobalValues.deaths2 ++;
												Destroy(gameObject);
											}
									}
									//Handles player 3 hit collison
									else if (contact.otherCollider.CompareTag("Bullet3") == true)					
		    						{
		      							health -= damage;
		      							if (health <= 0)
											{
												Instantiate(body, deadSpawn.position, deadSpawn.rotation);
												Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills3 ++;
												GlobalValues.deaths2 ++;
												Destroy(gameObject);
											}
									}
									//Handles player 4 hit collison
									else if (contact.otherCollider.CompareTag("Bullet4") == true)					
		    						{
		      							health -= damage;
		      							if (health <= 0)
											{
												Instantiate(body, deadSpawn.position, deadSpawn.rotation);
												Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills4 ++;
												GlobalValues.deaths2 ++;
												Destroy(gameObject);
											}
									}

                                    //Handles if a player gets hit by the flag
									else if (contact.otherCollider.CompareTag("Flag") == true)					
		    						{
										// Parenting the flag makes it follow this player; the
										// offset puts it above and behind.
										contact.otherCollider.gameObject.transform.parent = this.gameObject.transform;
										contact.otherCollider.gameObject.transform.localPosition = new Vector3(0f, 0.5f, -0.5f);
										hasFlag = true;
									}

									//Attempt to make the flag spawn at a player's dead location
									if (contact.otherCollider.CompareTag("Flag") && isDead) {
										Instantiate(flag, deadSpawn.position, deadSpawn.rotation);
										hasFlag = false;
									}
								}
						}
				}
		}

	float crosshairX, crosshairY;
	//Variables set for he Gui display
	void OnGUI ()
		{
			// Crosshair centers on the top-right quarter of the screen, player 2's view.
			crosshairX = Screen.width - Screen.width/4 - crosshairImage.width/2;
			crosshairY = Screen.height/4 - crosshairImage.height/2;
			GUI.skin = customSkin;
			GUI.color = Color.yellow;
			// Score is shown rounded up, so 0.1 seconds of carrying already displays 1.
			roundedSeconds = Mathf.CeilToInt(GlobalValues.score2);

			GUI.Label(new Rect(Screen.width/2 + 20,30,1000,300), "Health: " + health);
			GUI.Label(new Rect(Screen.width/2 + 20,10,1000,300), "Score: " + roundedSeconds);

			GUI.Label(new Rect(Screen.width - 100,30,1000,300), "Kills: " + GlobalValues.kills2);
			GUI.Label(new Rect(Screen.width - 100,10,1000,300), "Deaths: " + GlobalValues.deaths2);
			GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);

			if (isPaused) {
					GUI.color = Color.cyan;
					GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height/2 - 100, 200, 70), "PAUSED");
					GUI.Label(new Rect(Screen.width / 2 - 240, Screen.height/2 - 50, 600, 70), "Press the Back key to Resume");
					GUI.Label(new Rect(Screen.width / 2 - 85, Screen.height/2, 600, 70), "Tap to Exit");
				}

				// Tell us that the player has lost the bell tower
			if (byebye) {
					GUI.color = Color.red;
					GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height/2 - 100, 600, 70), "You lost the Bell Tower!");
					GUI.Label(new Rect(Screen.width / 2 - 160, Screen.height/2 - 50, 600, 70), "Tap to play more");
					GUI.Label(new Rect(Screen.width / 2 - 230, Screen.height / 2, 600, 70), "Press the Back key to Quit");
				}

				// Show the winner's score and stop the game
			if (gameOver) {
					GUI.Label(new Rect(Screen.width/2 - 370, 80, 600, 70), "Player 2 Wins with " + roundedSeconds + " seconds!");
					GUI.Label(new Rect(Screen.width/2 - 380,100,600,70), "Press Escape to go to Main Menu");
					// Freezing timeScale also stops the deltaTime-based movement and score, until
					// Escape leaves it at 1 for the menu.
					Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
			}
		}
}

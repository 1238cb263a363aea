/*
 * Runs player three in the flag mode. Movement, view control, bullet damage and death follow the
 * same flow as Player3, but victory comes from holding the flag. A Flag-tagged contact parents the
 * flag behind the player and sets hasFlag. While it is set, Update adds each frame's deltaTime to
 * the shared GlobalValues.score3, and OnCollisionExit clears it. GameOver ends the match once that
 * score reaches 59 seconds, and OnGUI shows the score rounded up beside health, kills and deaths.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player3Flag : MonoBehaviour {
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
	
	float rotationY = 0F;

	int kills = 0;
	int deaths = 0;
	public GUISkin customSkin;

	bool gameOver = false;
	bool byebye;
	bool isPaused;
	
	public Texture2D crosshairImage;
	/// <summary>
	/// Whole seconds shown on the HUD, recomputed in every OnGUI call by rounding score3 up.
	/// </summary>
	int roundedSeconds; 
	
	public float speed = 6.0F;
	
	
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	public Rigidbody body;
	public Rigidbody gun;
	public Transform flag;
	/// <summary>
	/// True while carrying the flag; only while it is set does Update grow score3.
	/// </summary>
	bool hasFlag = false;
	/// <summary>
	/// Where the body, the gun and any new flag are instantiated when this player dies.
	/// </summary>
	public Transform deadSpawn;
	bool isDead;

	private Vector3 moveDirection = Vector3.zero;

	public int health = 100;
	public int damage = 10;
	private int bullets = 10;

	void Start () {
			isDead = false;
			// Make the rigid body not change rotation
			if (rigidbody)
				rigidbody.freezeRotation = true;
		}

	void Update () {
			Movement ();
			Look ();
			// GameOver runs before this frame's score is added, so gameOver is raised on the frame
			// after score3 first reaches 59.
			GameOver ();
			
			if(hasFlag == true){
				// The value is time-scaled, so it counts seconds of carrying: 30 frames at 60 fps
				// add about 0.5.
				GlobalValues.score3+=Time.deltaTime;
			}
		}
		
	void GameOver ()
		{
			// score3 is never reset here, so holding the flag for 40 seconds, losing it, then
			// holding it 19 more still reaches 59 and ends the match.
			if (GlobalValues.score3 >= 59F)
				gameOver = true;
		}

	private void Movement()
		{
			CharacterController controller = GetComponent<CharacterController>();
			// Input steers only while grounded; airborne, moveDirection keeps its last horizontal
			// value and gravity accumulates on y.
			if (controller.isGrounded) {
				moveDirection = new Vector3(Input.GetAxis("Horizontal3"), 0, Input.GetAxis("Vertical3"));
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed;
				if (Input.GetButton("Jump3"))
					moveDirection.y = jumpSpeed;
			}
			
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
	void OnCollisionExit(Collision collision)
		{
			// Ending contact with any Flag-tagged collider stops the score timer. A contact that
			// ends carries no contact points, so the collider itself is checked.
			if (collision.collider.CompareTag("Flag"))
				{
					hasFlag = false;
				}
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
				
				// Both axes come from the joystick scaled by the mouse sensitivities; pitch is
				// clamped to the -60..60 default range.
				float rotationX = transform.localEulerAngles.y + Input.GetAxis("Joy X3") * mousesensitivityX;
				
				rotationY += Input.GetAxis("Joy Y3") * mousesensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
			else if (axes == RotationAxes.MouseX)
			{
				// 0.05 is the stick dead zone; the mouse axis below is added regardless.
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
			// Impacts slower than 2 units per second of relative speed are ignored.
			if (collision.relativeVelocity.magnitude > 2)	
				{
					// Each contact point counts separately, so one collision can apply damage more
					// than once.
					foreach (ContactPoint contact in collision.contacts) 
						{
							// After a lethal hit, this guard skips the remaining contacts, because
							// Destroy takes effect only at the end of the frame.
							if (health > 0)
								{
									

									//Handles Player1 hit collison
									if (contact.otherCollider.CompareTag("Bullet1") == true)					
		    						  {
		      							health -= damage;
		      							if (health <= 0)
											{
												// Here the body and gun appear at deadSpawn rather
												// than at the player's own position.
												Instantiate(body, deadSpawn.position, deadSpawn.rotation);
												Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												// Detaching lets the remaining children, such as a
												// carried flag, stay in the scene when this object
												// is destroyed.
												transform.DetachChildren();
												isDead = true;
												// The shooter's kill and this player's death go to
												// GlobalValues, where the HUDs read them.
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
												Instantiate(body, deadSpawn.position, deadSpawn.rotation);
												Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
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
												Instantiate(body, deadSpawn.position, deadSpawn.rotation);
												Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
												Destroy(transform.FindChild("Shotgun").gameObject);
												transform.DetachChildren();
												isDead = true;
												GlobalValues.kills4 ++;
												GlobalValues.deaths3 ++;
												Destroy(gameObject);
											}
									  }
									else if (contact.otherCollider.CompareTag("Flag") == true)					
		    						  {
										// The flag becomes a child half a unit up and half a unit
										// back in the player's local space, so it rides behind the
										// player, and hasFlag starts the score timer.
										contact.otherCollider.gameObject.transform.parent = this.gameObject.transform;
										contact.otherCollider.gameObject.transform.localPosition = new Vector3(0f, 0.5f, -0.5f);
										hasFlag = true;
										
									  }
									// Spawns a new flag at deadSpawn and clears hasFlag when a
									// Flag-tagged contact arrives while isDead is set.
									if (contact.otherCollider.CompareTag("Flag") && isDead) {
										Instantiate(flag, deadSpawn.position, deadSpawn.rotation);
										hasFlag = false;
									}

								}
							
						}

				}
		}
		float crosshairX, crosshairY;
			void OnGUI ()
				{
					
				crosshairX = Screen.width/4 - crosshairImage.width/2;
				// Integer division places the crosshair at the centre of the lower-left quarter:
				// at 1920x1080 with a 64-pixel image it lands at 448, 778.
				crosshairY = Screen.height/4 + (Screen.height / 2)- crosshairImage.height/2;
				GUI.skin = customSkin;
					GUI.color = Color.green;
					// CeilToInt rounds up, so 0.2 seconds of carrying shows 1 and 58.01 shows 59.
					roundedSeconds = Mathf.CeilToInt(GlobalValues.score3);
					GUI.Label(new Rect(20,Screen.height / 2 + 30,1000,300), "Health: " + health);
					GUI.Label(new Rect(20,Screen.height / 2 + 10,1000,300), "Score: " + roundedSeconds);
					GUI.Label(new Rect(Screen.width / 2 - 100,Screen.height / 2 + 30,1000,300), "Kills: " + GlobalValues.kills3);
					GUI.Label(new Rect(Screen.width / 2 - 100,Screen.height / 2 + 10,1000,300), "Deaths: " + GlobalValues.deaths3);
					GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);

					if (isPaused) {
						GUI.color = Color.cyan;
						GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height/2 - 100, 200, 70), "PAUSED");
						GUI.Label(new Rect(Screen.width / 2 - 240, Screen.height/2 - 50, 600, 70), "Press the Back key to Resume");
						GUI.Label(new Rect(Screen.width / 2 - 85, Screen.height/2, 600, 70), "Tap to Exit");
						}
					if (byebye) {
						GUI.color = Color.red;
						GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height/2 - 100, 600, 70), "You lost the Bell Tower!");
						GUI.Label(new Rect(Screen.width / 2 - 160, Screen.height/2 - 50, 600, 70), "Tap to play more");
						GUI.Label(new Rect(Screen.width / 2 - 230, Screen.height / 2, 600, 70), "Press the Back key to Quit");
						}
					if (gameOver) {
							// Score keeps growing for a frame or two before timeScale reaches
							// zero, so the rounded figure can read 60, as with a final score of
							// 59.02.
							GUI.Label(new Rect(Screen.width/2 - 370, 80, 600, 70), "Player 3 Wins with " + roundedSeconds + " seconds!");
							GUI.Label(new Rect(Screen.width/2 - 380,100,600,70), "Press Escape to go to Main Menu");
							// Zero timeScale freezes movement and score once the winner is shown,
							// until Escape leaves it at 1 for the menu.
							Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
						}
				}
	

}

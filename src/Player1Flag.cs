/*
 * Controls player one in a flag mode, where the score is time spent holding the flag. Movement,
 * view turning and bullet damage are as in the kill-count variant. Touching a Flag-tagged collider
 * parents it to this player and sets hasFlag. Each Update then adds deltaTime to the shared
 * GlobalValues.score1, and ending contact with the flag clears hasFlag. At 59 seconds gameOver is
 * set and OnGUI shows the win and freezes time. Kills and deaths are still counted and shown.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player1Flag : MonoBehaviour
{
	
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
   
    public float mousesensitivityX = 15F;		
	public float mousesensitivityY = 15F;
	public float joysensitivityX = 3F;		
	public float joysensitivityY = 3F;		

	private int kills = 0;
	private int deaths = 0;
	private float rotationY = 0F;
	public GUISkin customSkin;
	private bool gameOver;
	private bool byebye;
	private bool isPaused;
	/// <summary>
	/// roundedSeconds is refreshed in OnGUI and used for both the score label and the win message.
	/// </summary>
	private int roundedSeconds;

	public Texture2D crosshairImage; 

	public Rigidbody body;
	public Rigidbody gun;
	public Transform flag;
	private bool hasFlag;
	private bool isDead;
	public Transform deadSpawn;

	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	public float speed = 6.0F;
	public float jumpSpeed = 8.0F;
	public float gravity = 20.0F;
	
	private Vector3 moveDirection = Vector3.zero;

	public int health = 100;
	public int damage = 10;
	private int bullets = 10;

	void Start ()
	{
		isDead = false;
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	void Update ()
	{
		Movement();
		Look();
		GameOver();
		// The score grows by frame time while the flag is held, so it does not depend on frame
		// rate. At 60 frames per second, each frame adds about 0.0167.
		if(hasFlag)
		{
			GlobalValues.score1 = GlobalValues.score1 + Time.deltaTime;
		}
    }
	void GameOver()
	{
		// The win is tested on the raw float, so it comes after 59 seconds of holding, summed over
		// every stretch the flag was held.
		if(GlobalValues.score1 >= 59F)
		{
			gameOver = true;
		}
	}
	void Movement()
	{

        CharacterController controller = GetComponent<CharacterController>();

        // Grounded frames rebuild moveDirection from input. Airborne frames keep it, with only its
        // vertical part changed by gravity below.
        if (controller.isGrounded) {
			moveDirection = new Vector3(Input.GetAxis ("Horizontal1"), 0, Input.GetAxis ("Vertical1"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (Input.GetButton ("Jump1"))
				moveDirection.y = jumpSpeed;
			
		}
		
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
    }
	void Look()
	{
		float joyX = Mathf.Abs(Input.GetAxis ("Joy X1")); 
		float joyY = Mathf.Abs(Input.GetAxis ("Joy Y1")); 
		// Escape is checked before turning; it loads the menu and restores normal time, since
		// timeScale is global and would otherwise stay at 0 from the end screen.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("mainMenu");
			Time.timeScale = 1;
		}

		if (axes == RotationAxes.MouseXAndY)
		{
			float rotationX = transform.localEulerAngles.y + Input.GetAxis ("Joy X1") * mousesensitivityX;
			
			rotationY += Input.GetAxis ("Joy Y1") * mousesensitivityY;
			// Pitch is kept in rotationY and clamped to minimumY..maximumY, here -60 to 60, before
			// being negated into the X angle.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles =  new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			if(joyX > 0.05)
            {
				transform.Rotate(0, Input.GetAxis ("Joy X1") * joysensitivityX, 0);
            }
			transform.Rotate(0, Input.GetAxis ("Mouse X1") * mousesensitivityX, 0);
		}
		else
		{
			if(joyY > 0.05)//attempts to deaden the reverse change to joy Y when it stops. Doesn't work well.
            {			
				rotationY += Input.GetAxis ("Joy Y1") * joysensitivityY;
            }

			rotationY += Input.GetAxis ("Mouse Y1") * mousesensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
    }

	void OnCollisionExit(Collision collision)
	{
		// Ending contact with any Flag-tagged collider clears hasFlag, and the score stops rising.
		// A contact that ends carries no contact points, so the collider itself is checked.
		if(collision.collider.CompareTag("Flag"))
		{
			hasFlag = false;
		}
	}
 	
	void OnCollisionEnter(Collision collision) 
	{
		// Only impacts faster than 2 units per second are examined. Each contact point is handled
		// on its own, so damage and flag pickup can repeat within one collision.
		if (collision.relativeVelocity.magnitude > 2)
			foreach (var contact in collision.contacts) {
				if(health>0)
				{
					if(contact.otherCollider.CompareTag("Bullet2"))
					{
						// At damage 10 from full health, ten hits bring health to 0. The death
						// branch then credits kills2 and deaths1.
						health = health - damage;
						if(health<=0)
						{
							Instantiate(body, deadSpawn.position, deadSpawn.rotation);
							Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
							// Shotgun must be a child of this object. After it is destroyed, the
							// remaining children are detached, so a carried flag stays in the
							// scene when this object is removed.
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							GlobalValues.kills2++;
							GlobalValues.deaths1++;
							Destroy (gameObject);
						}
					}
					else if(contact.otherCollider.CompareTag("Bullet3"))
					{
						health = health - damage;
						if(health <=0)
						{
							Instantiate(body, deadSpawn.position, deadSpawn.rotation);
							Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							GlobalValues.kills3++;
							GlobalValues.deaths1++;
							Destroy (gameObject);
						}
					}
					else if(contact.otherCollider.CompareTag("Bullet4"))
					{
						health = health - damage;
						if(health <=0)
						{
							Instantiate(body, deadSpawn.position, deadSpawn.rotation);
							Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							GlobalValues.kills4++;
							GlobalValues.deaths1++;
							Destroy (gameObject);
						}
					}
					else if(contact.otherCollider.CompareTag("Flag"))
					{
						// The flag becomes a child of this player and is placed at local (0, 0.5,
						// -0.5), up and behind in the player's space, so it moves with the player
						// from then on.
						contact.otherCollider.gameObject.transform.parent = gameObject.transform;
						contact.otherCollider.gameObject.transform.localPosition = new Vector3(0,0.5F, -0.5F);
						hasFlag = true;
					}
					if(contact.otherCollider.CompareTag("Flag") && isDead)
					{
						Instantiate (flag, deadSpawn.position, deadSpawn.rotation);
						hasFlag = false;

					}
				}
			}
	}
	void OnGUI () 
	{
		float crosshairX = Screen.width/4 - crosshairImage.width/2;
		float crosshairY = Screen.height/4 - crosshairImage.height/2;
		
		GUI.skin = customSkin;
		GUI.color = Color.red;
		// CeilToInt rounds up, so a score of 58.2 shows 59 even though the win test on the float
		// has not yet passed.
		roundedSeconds = Mathf.CeilToInt(GlobalValues.score1);
		GUI.Label(new Rect(20, 30, 1000, 300), "Health: " + health);
		GUI.Label(new Rect(20, 10, 1000, 300), "Score: " + roundedSeconds);
		GUI.Label(new Rect(Screen.width/2 - 100, 30, 1000, 300), "Kills: " + GlobalValues.kills1);
		GUI.Label(new Rect(Screen.width/2 - 100, 10, 1000, 300), "Deaths: " + GlobalValues.deaths1);
		GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);
		if (isPaused == true) 
		{
			GUI.Label (new Rect( Screen.width/2 - 60, Screen.height/2 - 100, 200, 70), "PAUSED");
			GUI.Label (new Rect( Screen.width/2 - 240, Screen.height/2 - 50, 600, 70), "Press the Back key to Resume");
			GUI.Label (new Rect( Screen.width/2 - 85, Screen.height/2, 600, 70), "Tap to Exit");
		}
		
		if (byebye == true)//ending when one lose all tower control, not actually triggered
		{
			GUI.Label (new Rect( Screen.width/2 - 220, Screen.height/2 - 100, 600, 70), "You lost the Bell Tower!");
			GUI.Label (new Rect( Screen.width/2 - 160, Screen.height/2 - 50, 600, 70), "Tap to play more");
			GUI.Label (new Rect( Screen.width/2 - 230, Screen.height/2, 600, 70), "Press the Back key to Quit");
		}
		
		if (gameOver == true) 
		{
			GUI.Label (new Rect( Screen.width/2 - 370, 80, 600, 70), "Player 1 Wins with " + roundedSeconds +" seconds!");
			GUI.Label (new Rect( Screen.width/2 - 380, 100, 600, 70), "Press Escape to go to Main Menu");
			// A timeScale of 0 stops scoring, movement and gravity until Escape sets it back to 1,
			// which is left for the menu.
			Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
		}
	}

}

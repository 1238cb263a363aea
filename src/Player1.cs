/*
 * Controls player one: each frame it moves a CharacterController from the input axes ending in 1,
 * turns the view, and checks for a win. Scores are the static GlobalValues counters that the
 * player scripts share. This one shows kills1 and deaths1. When a Bullet2, Bullet3 or Bullet4
 * contact takes its health to zero, it credits the matching kills counter, leaves copies of body
 * and gun at deadSpawn, and destroys itself. OnGUI draws health, scores and a crosshair, and
 * freezes time once kills1 reaches five.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player1 : MonoBehaviour
{
	
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
   
    public float mousesensitivityX = 15F;		
	public float mousesensitivityY = 15F;
	public float joysensitivityX = 3F;		
	public float joysensitivityY = 3F;		

	private int kills = 0;
	private int deaths = 0;
	/// <summary>
	/// Pitch is accumulated here instead of being read back from localEulerAngles, which reports 0
	/// to 360, so it can be clamped to the signed range minimumY to maximumY.
	/// </summary>
	private float rotationY = 0F;
	public GUISkin customSkin;
	private bool gameOver;
	private bool byebye;
	private bool isPaused;

	public Texture2D crosshairImage; 

	public Rigidbody body;
	public Rigidbody gun;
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
		// Movement runs before Look, so this frame's move follows the facing left by the previous
		// frame.
		Movement();
		Look();
		GameOver();
    }
	void GameOver()
	{
		if (GlobalValues.kills1 >= 5)
		{
			gameOver = true;
		}
	}
	void Movement()
	{

        CharacterController controller = GetComponent<CharacterController>();

        // Input is read only on the ground. In the air, moveDirection keeps its take-off
        // horizontal velocity, so a jump cannot be steered.
        if (controller.isGrounded) {
			moveDirection = new Vector3(Input.GetAxis ("Horizontal1"), 0, Input.GetAxis ("Vertical1"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (Input.GetButton ("Jump1"))
				moveDirection.y = jumpSpeed;
			
		}
		
		// Gravity is applied every frame, so the controller keeps pushing into the floor while
		// grounded. At gravity 20 and deltaTime 0.02 the vertical speed falls by 0.4 per frame, so
		// a jump of 8 peaks after 20 frames.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
    }
	void Look()
	{
		float joyX = Mathf.Abs(Input.GetAxis ("Joy X1")); 
		float joyY = Mathf.Abs(Input.GetAxis ("Joy Y1")); 
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("mainMenu");
			Time.timeScale = 1;
		}

		if (axes == RotationAxes.MouseXAndY)
		{
			float rotationX = transform.localEulerAngles.y + Input.GetAxis ("Joy X1") * mousesensitivityX;
			
			rotationY += Input.GetAxis ("Joy Y1") * mousesensitivityY;
			// Example: rotationY 55 plus 0.5 times 15 is 62.5, which is clamped to 60. It is
			// negated because a positive X angle tilts the view down.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles =  new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			// The absolute value serves only as a 0.05 dead zone for the stick; mouse input below
			// is applied with no threshold.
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
	void OnCollisionEnter(Collision collision) 
	{
		// Impacts must exceed 2 units per second, and damage is taken per contact point, so a
		// Bullet2 collision with three contacts costs 30 health at damage 10.
		if (collision.relativeVelocity.magnitude > 2)
			foreach (var contact in collision.contacts) {
				// This guard stops later contacts in the same loop from counting a second death,
				// because Destroy only takes effect at the end of the frame.
				if(health>0)
				{
					if(contact.otherCollider.CompareTag("Bullet2"))
					{
						health = health - damage;
						if(health<=0)
						{
							Instantiate(body, deadSpawn.position, deadSpawn.rotation);
							Instantiate(gun, deadSpawn.position, deadSpawn.rotation);
							// A child named Shotgun is expected here. The remaining children are
							// then detached so they stay in the scene after this object is
							// destroyed.
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							// The bullet tag names the killer. Bullet1 is not among the tags
							// checked, so it does no damage to this player.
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
				}
			}
	}
	void OnGUI () 
	{
		// Both divisions are integer divisions. For a 1920x1080 screen and a 32x32 crosshair this
		// gives x = 480 - 16 = 464 and y = 270 - 16 = 254, centred on the upper-left quarter.
		float crosshairX = Screen.width/4 - crosshairImage.width/2;
		float crosshairY = Screen.height/4 - crosshairImage.height/2;
		
		GUI.skin = customSkin;
		GUI.color = Color.red;
		GUI.Label(new Rect(20, 30, 1000, 300), "Health: " + health);
		GUI.Label(new Rect(Screen.width/2 - 100, 30, 1000, 300), "Kills: " + GlobalValues.kills1);
		GUI.Label(new Rect(Screen.width/2 - 100, 10, 1000, 300), "Deaths: " + GlobalValues.deaths1);
		GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);
		if (gameOver == true) 
		{
			GUI.Label (new Rect( Screen.width/2 - 350, 80, 600, 70), "Player 1 Wins with " + GlobalValues.kills1 +" kills!");
			GUI.Label (new Rect( Screen.width/2 - 380, 100, 600, 70), "Press Escape to go to Main Menu");
			// A timeScale of 0 makes deltaTime 0, which stops movement and gravity until Escape
			// resets it. OnGUI runs after Update, so on Escape it stays 1 for the menu.
			Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
		}
	}

}

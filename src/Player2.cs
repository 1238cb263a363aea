/*
 * Controls player two on the input axes ending in 2: each frame it moves a CharacterController,
 * turns the view, then tests GlobalValues.kills2 for five kills. Bullet1, Bullet3 and Bullet4
 * contacts cost health. A death credits the matching kills counter and deaths2, leaves body and
 * gun copies where the player stood, and destroys this object. Touching a Flag-tagged collider
 * attaches it behind the player without any scoring. OnGUI draws the HUD in yellow on the right
 * half of the screen.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player2 : MonoBehaviour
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
		Movement();
		Look();
		GameOver();
    }
	void GameOver()
	{
		// gameOver is only set here and is read by OnGUI.
		if (GlobalValues.kills2 >= 5)
		{
			gameOver = true;
		}
	}
	void Movement()
	{

        CharacterController controller = GetComponent<CharacterController>();

        // Horizontal input is taken only while grounded, so airborne frames keep the take-off
        // velocity. Gravity then lowers the vertical part by gravity times deltaTime, 0.4 per
        // frame at 20 and 0.02.
        if (controller.isGrounded) {
			moveDirection = new Vector3(Input.GetAxis ("Horizontal2"), 0, Input.GetAxis ("Vertical2"));
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (Input.GetButton ("Jump2"))
				moveDirection.y = jumpSpeed;
			
		}
		
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
    }
	void Look()
	{
		float joyX = Mathf.Abs(Input.GetAxis ("Joy X2")); 
		float joyY = Mathf.Abs(Input.GetAxis ("Joy Y2")); 
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("mainMenu");
		}

		if (axes == RotationAxes.MouseXAndY)
		{
			// In this mode the stick axes drive both yaw and pitch, scaled by the mouse
			// sensitivities. Yaw adds to the current Y angle, while pitch is clamped in rotationY.
			float rotationX = transform.localEulerAngles.y + Input.GetAxis ("Joy X2") * mousesensitivityX;
			
			rotationY += Input.GetAxis ("Joy Y2") * mousesensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			// Stick readings at or below 0.05 are ignored as a dead zone before mouse yaw is
			// added.
			if(joyX > 0.05)
            {
				transform.Rotate(0, Input.GetAxis ("Joy X2") * joysensitivityX, 0);
            }
			transform.Rotate(0, Input.GetAxis ("Mouse X2") * mousesensitivityX, 0);
		}
		else
		{
			if(joyY > 0.05)//attempts to deaden the reverse change to joy Y when it stops. Doesn't work well.
            {			
				rotationY += Input.GetAxis ("Joy Y2") * joysensitivityY;
            }

			rotationY += Input.GetAxis ("Mouse Y2") * mousesensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
    }
	void OnCollisionEnter(Collision collision) 
	{
		// Impacts at or below 2 units per second are ignored. Damage is counted per contact point,
		// so two contacts from one Bullet1 hit cost 20 at damage 10.
		if (collision.relativeVelocity.magnitude > 2)
			foreach (var contact in collision.contacts) {
				if(health>0)
				{
					// Bullet2 is not checked, so that tag does not damage this player here. Each
					// other bullet tag credits its own kills counter.
					if(contact.otherCollider.CompareTag("Bullet1"))
					{
						health = health - damage;
						if(health<=0)
						{
							// Copies are made at the player's own position and rotation, not at
							// deadSpawn. A child named Shotgun must exist before the remaining
							// children are detached.
							Instantiate(body, transform.position, transform.rotation); //just keeping a copy behind.
							Instantiate(gun, transform.position, transform.rotation);
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							GlobalValues.kills1++;
							GlobalValues.deaths2++;
							Destroy (gameObject);
						}
					}
					else if(contact.otherCollider.CompareTag("Bullet3"))
					{
						health = health - damage;
						if(health <=0)
						{
							Instantiate(body, transform.position, transform.rotation);
							Instantiate(gun, transform.position, transform.rotation);
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							GlobalValues.kills3++;
							GlobalValues.deaths2++;
							Destroy (gameObject);
						}
					}
					else if(contact.otherCollider.CompareTag("Bullet4"))
					{
						health = health - damage;
						if(health <=0)
						{
							Instantiate(body, transform.position, transform.rotation);
							Instantiate(gun, transform.position, transform.rotation);
							Destroy(transform.FindChild("Shotgun").gameObject);
							transform.DetachChildren();
							isDead = true;
							GlobalValues.kills4++;
							GlobalValues.deaths2++;
							Destroy (gameObject);
						}
					}
					else if(contact.otherCollider.CompareTag("Flag"))
					{
						// The flag is parented, moved to the player's origin, shifted -1 on the
						// player's local Z and given the player's rotation. The shift relies on
						// the world position being set first, which makes the local offset start
						// from zero.
						contact.otherCollider.gameObject.transform.parent = gameObject.transform;
						contact.otherCollider.gameObject.transform.position = transform.position;
						contact.otherCollider.gameObject.transform.localPosition += new Vector3(0, 0, -1);
						contact.otherCollider.gameObject.transform.rotation = transform.rotation;
					}

				}
			}
	}
	void OnGUI () 
	{
		// Integer division places the crosshair in the right half. For 1920 wide and a 32-pixel
		// texture, x = 1920 - 480 - 16 = 1424.
		float crosshairX = Screen.width - Screen.width/4 - crosshairImage.width/2;
		float crosshairY = Screen.height/4 - crosshairImage.height/2;
		
		GUI.skin = customSkin;
		GUI.color = Color.yellow;
		// Positions are pixels from the top left. For a 1920-wide screen, health starts at 980 and
		// kills and deaths at 1820.
		GUI.Label(new Rect(Screen.width/2 + 20, 30, 1000, 300), "Health: " + health);
		GUI.Label(new Rect(Screen.width - 100, 30, 1000, 300), "Kills: " + GlobalValues.kills2);
		GUI.Label(new Rect(Screen.width - 100, 10, 1000, 300), "Deaths: " + GlobalValues.deaths2);
		GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);
		if (gameOver == true) 
		{
			GUI.Label (new Rect( Screen.width/2 - 350, 80, 600, 70), "Player 2 Wins with " + GlobalValues.kills2 +" kills!");
			GUI.Label (new Rect( Screen.width/2 - 380, 100, 600, 70), "Press Escape to go to Main Menu");
			// A timeScale of 0 zeroes deltaTime, which freezes all movement until Escape loads
			// the menu, which starts at 1.
			Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
		}

	}

}

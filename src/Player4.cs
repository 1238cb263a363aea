/*
 * Drives player 4 in a shared-screen match. Each frame Update moves the character, turns the view
 * and checks for a win. OnCollisionEnter applies bullet damage and picks up flags, and OnGUI draws
 * the HUD. Kills and deaths live in the static GlobalValues counters: on death this script credits
 * the shooter's counter by bullet tag and raises its own death count. Once kills4 reaches five,
 * OnGUI shows a win banner and holds time at zero until Escape is pressed.
 */
using UnityEngine;
[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player4 : MonoBehaviour
{
    public enum RotationAxes { MouseXAndY, MouseX, MouseY }
    /// <summary>
    /// Chooses the Look branch. MouseXAndY sets yaw and pitch together, MouseX only yaws, and any
    /// other value only pitches.
    /// </summary>
    public RotationAxes axes = RotationAxes.MouseXAndY;
    /// <summary>
    /// Accumulated pitch in degrees. Look clamps it to minimumY..maximumY and applies it negated as
    /// the x Euler angle.
    /// </summary>
    private float rotationY = 0F;
    private int kills = 0;
    private int deaths = 0;

    public GUISkin customSkin;
    private bool gameOver = false;
    private bool byebye = false;
    private bool isPaused = false;
    public Texture2D crosshairImage;

    public Rigidbody body;
    public Rigidbody gun;
    public Transform deadSpawn;

    private bool isDead;

    /// <summary>
    /// These sensitivities are degrees per frame for a full axis reading, with no Time.deltaTime
    /// factor. At 60 fps, a full stick with joysensitivityX 3 turns 180 degrees per second.
    /// </summary>
    public float mousesensitivityX = 15F;
    public float mousesensitivityY = 15F;
    public float joysensitivityX = 3F;
    public float joysensitivityY = 3F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    /// <summary>
    /// Pitch limits: with -60 and 60, the view stops 60 degrees above or below level.
    /// </summary>
    public float minimumY = -60F;
    public float maximumY = 60F;
    
    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    /// <summary>
    /// A jump at 8 units/s against gravity 20 peaks after 0.4 s, about 1.6 units up (64 / 40).
    /// </summary>
    public float gravity = 20.0F;
    /// <summary>
    /// Velocity kept between frames. Its horizontal part is replaced only while grounded, so in the
    /// air the player keeps the take-off velocity.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;

    /// <summary>
    /// Each bullet contact removes damage from health. At 100 and 10, the tenth hit kills.
    /// </summary>
    public int health = 100;
    public int damage = 10;
    private int bullets = 10;

    void Start()
    {
        isDead = false;
        // Stops physics from tipping the player when a rigidbody is attached, leaving turning to
        // Look.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;

    }
    
    void Update()
    {
        // Movement runs before Look, so this frame's move follows the facing from the previous
        // frame.
        Movement();
        
        Look();

        GameOver();
    }

    void GameOver()
    {
        // gameOver is never reset in this class, so once five kills are reached the banner stays
        // up.
        if (GlobalValues.kills4 >= 5)
            gameOver = true;
    }

    void Movement() {
        CharacterController controller = GetComponent<CharacterController>();
        if (controller.isGrounded) {
            moveDirection = new Vector3(Input.GetAxis("Horizontal4"), 0, Input.GetAxis("Vertical4"));
            // TransformDirection turns stick input into world space so that forward follows the
            // player's facing. Full forward stick then gives 6 units/s.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            
            if (Input.GetButton("Jump4"))
                moveDirection.y = jumpSpeed;
        }

        // Gravity is subtracted even on the ground, giving a small downward move each frame that
        // keeps isGrounded true on the next check.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }
    
    void Look() {
        // Absolute stick readings, used as a 0.05 dead zone in the MouseX and MouseY branches.
        float joyX = Mathf.Abs(Input.GetAxis("Joy X4"));
        float joyY = Mathf.Abs(Input.GetAxis("Joy Y4"));
        
        // Escape loads mainMenu from any state, including the frozen win screen.
        if (Input.GetKey(KeyCode.Escape)){
            Application.LoadLevel("mainMenu");
        }
        
        if (axes == RotationAxes.MouseXAndY)
        {
            // Yaw is the current yaw plus the Joy X4 reading times mousesensitivityX. It has no
            // clamp, so it wraps freely.
            float rotationX = transform.localEulerAngles.y + Input.GetAxis("Joy X4") * mousesensitivityX;
            
            rotationY += Input.GetAxis("Joy Y4") * mousesensitivityY;
            // For example, rotationY 55 plus a reading of 1 times 15 gives 70, which is clamped to
            // 60.
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            
            // The pitch is negated because a positive x Euler angle tilts the view down, so
            // raising rotationY looks up.
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0); 
        }
        
        else if (axes == RotationAxes.MouseX)

        {
            // Stick and mouse both add to yaw each frame. Stick readings at or below 0.05 are
            // ignored.
            if (joyX > 0.05)
                transform.Rotate(0, Input.GetAxis("Joy X4") * joysensitivityX, 0);

            transform.Rotate(0, Input.GetAxis("Mouse X4") * mousesensitivityX, 0);
        }
        
        else

        {
            if (joyY > 0.05)
                rotationY += Input.GetAxis("Joy Y4") * joysensitivityY;

            rotationY += Input.GetAxis("Mouse Y4") * mousesensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
           
            // Only pitch changes here; the current yaw is written back unchanged.
            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only impacts faster than 2 units/s relative count, so slow touches neither hurt nor grab
        // a flag.
        if (collision.relativeVelocity.magnitude > 2)
        {
            // Each contact point is handled separately, so a bullet collision reporting three
            // contacts deducts damage three times.
            foreach (ContactPoint contact in collision.contacts)
            {
                // Once a contact has killed the player, this check stops the remaining contacts
                // from acting.
                if (health > 0)
                {
                    if (contact.otherCollider.CompareTag("Bullet1"))
                    {
                        health -= damage;
                        if (health <= 0)
                        {
                            // Body and gun prefabs replace the player at its current pose. The
                            // Shotgun child is destroyed, and the other children are detached so
                            // they are not destroyed with this object.
                            Instantiate(body, transform.position, transform.rotation);
                            Instantiate(gun, transform.position, transform.rotation);

                            Destroy(transform.FindChild("Shotgun").gameObject);
                            transform.DetachChildren();
                            isDead = true;
                            // The shooter is credited by tag: Bullet1 raises kills1, Bullet2
                            // kills2 and Bullet3 kills3.
                            GlobalValues.kills1++;
                            GlobalValues.deaths4++;
                            Destroy(gameObject);
                        }

                    }
                    else if (contact.otherCollider.CompareTag("Bullet2"))
                    {
                        health -= damage;
                        if (health <= 0)
                        {
                            Instantiate(body, transform.position, transform.rotation);
                            Instantiate(gun, transform.position, transform.rotation);

                            Destroy(transform.FindChild("Shotgun").gameObject);
                            transform.DetachChildren();
                            isDead = true;
                            GlobalValues.kills2++;
                            GlobalValues.deaths4++;
                            Destroy(gameObject);
                        }
                    }
                    else if (contact.otherCollider.CompareTag("Bullet3"))
                    {
                        health -= damage;
                        if (health <= 0)
                        {
                            Instantiate(body, transform.position, transform.rotation);
                            Instantiate(gun, transform.position, transform.rotation);

                            Destroy(transform.FindChild("Shotgun").gameObject);
                            transform.DetachChildren();
                            isDead = true;
                            GlobalValues.kills3++;
                            GlobalValues.deaths4++;
                            Destroy(gameObject);
                        }
                    }
                    else if (contact.otherCollider.CompareTag("Flag"))
                    {
                        // The flag becomes a child of the player and is placed one local unit
                        // behind it along z, facing the same way, so it travels with the player.
                        contact.otherCollider.gameObject.transform.parent = gameObject.transform;
                        contact.otherCollider.gameObject.transform.position = transform.position;
                        contact.otherCollider.gameObject.transform.localPosition += new Vector3(0, 0, -1);
                        contact.otherCollider.gameObject.transform.rotation = transform.rotation;
                    }
                }
            }
        }

    }    

    void OnGUI()
    {
        // Integer division places the crosshair on the centre of the lower-right quarter. At
        // 1920x1080 with a 64 px image, crosshairX is 1440-32=1408 and crosshairY is 810-32=778.
        float crosshairX = (Screen.width - Screen.width / 4) - crosshairImage.width / 2;
        float crosshairY = (Screen.height / 4 + Screen.height / 2) - crosshairImage.height / 2;

        GUI.skin = customSkin;
        // The blue tint stays set for every label and for the crosshair drawn after it.
        GUI.color = Color.blue;
        GUI.Label(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 30, 1000, 300), "Health: " + health);
        // Kills and deaths sit 100 px from the right edge, 20 px apart.
        GUI.Label(new Rect(Screen.width - 100, Screen.height / 2 + 30, 1000, 300), "Kills: " + GlobalValues.kills4);
        GUI.Label(new Rect(Screen.width - 100, Screen.height / 2 + 10, 1000, 300), "Deaths: " + GlobalValues.deaths4);
        GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);
        if (gameOver)
        {
            GUI.Label(new Rect(Screen.width / 2 - 350, 80, 600, 70), "Player 4 Wins with " + GlobalValues.kills4 + " kills!");
            GUI.Label(new Rect(Screen.width / 2 - 380, 100, 600, 70), "Press Escape to go to Main Menu");   
            // While the banner shows, time is held at 0, and only frames with Escape down restore
            // 1. Time.timeScale is global, so this keeps the scene that Look loads from starting
            // frozen.
            Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
        }

    }
}

/*
 * Controls player 4 in a flag mode with the same movement, look and bullet damage as Player4.
 * Touching a Flag-tagged object attaches it to the player. Every frame spent holding it adds
 * Time.deltaTime to the static GlobalValues.score4, so the score counts seconds held.
 * OnCollisionExit ends holding when the flag's contact separates. Once score4 reaches 59, OnGUI
 * shows the rounded time and holds play frozen until Escape. Deaths still credit the static kill
 * and death counters, but the body and gun now appear at deadSpawn.
 */
using UnityEngine;
[AddComponentMenu("Camera-Control/Mouse Look")]
public class Player4Flag : MonoBehaviour
{
    public enum RotationAxes { MouseXAndY, MouseX, MouseY }
    public RotationAxes axes = RotationAxes.MouseXAndY;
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
    /// <summary>
    /// HUD score: the ceiling of score4, refreshed on each OnGUI call.
    /// </summary>
    private int roundedSeconds;
    /// <summary>
    /// Flag prefab spawned at deadSpawn by the drop branch in OnCollisionEnter.
    /// </summary>
    public Transform flag;
    /// <summary>
    /// Set when a flag attaches and cleared by OnCollisionExit. While it is true, Update raises
    /// score4.
    /// </summary>
    private bool hasFlag = false;

    /// <summary>
    /// Pose where the body and gun appear on death, instead of the spot where the player fell.
    /// </summary>
    public Transform deadSpawn;

    private bool isDead;

    /// <summary>
    /// Sensitivities are degrees per frame with no deltaTime factor, as in Player4.
    /// </summary>
    public float mousesensitivityX = 15F;
    public float mousesensitivityY = 15F;
    public float joysensitivityX = 3F;
    public float joysensitivityY = 3F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    /// <summary>
    /// Pitch limits in degrees for rotationY.
    /// </summary>
    public float minimumY = -60F;
    public float maximumY = 60F;
    
    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    /// <summary>
    /// Velocity kept between frames. Its horizontal part is only replaced while grounded.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;

    public int health = 100;
    public int damage = 10;
    private int bullets = 10;

    void Start()
    {
        isDead = false;
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;

    }
    
    void Update()
    {
        Movement();
        
        Look();

        // GameOver reads score4 before this frame's increment, so crossing 59 is noticed one frame
        // later.
        GameOver();

        // At 60 fps each held frame adds about 0.0167. Once the win freezes time, deltaTime is 0
        // and the score stops.
        if (hasFlag) GlobalValues.score4 += Time.deltaTime;

    }

    void GameOver()
    {
        // The first frame past 59 ends the match. A score of 59.01 then shows as 60, because OnGUI
        // rounds up.
        if (GlobalValues.score4 >= 59F)
            gameOver = true;
    }

    void Movement() {
        CharacterController controller = GetComponent<CharacterController>();
        // Input is read only while grounded. In the air, the previous horizontal velocity carries
        // on.
        if (controller.isGrounded) {
            moveDirection = new Vector3(Input.GetAxis("Horizontal4"), 0, Input.GetAxis("Vertical4"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            
            if (Input.GetButton("Jump4"))
                moveDirection.y = jumpSpeed;
        }

        // Applying gravity on the ground too keeps a small downward move, so isGrounded stays
        // true.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// Holding ends as soon as a contact with a Flag-tagged collider separates, which stops the
    /// score from growing. A contact that ends carries no contact points, so the collider itself
    /// is checked.
    /// </summary>
    void OnCollisionExit(Collision collision)
    {
        if (collision.collider.CompareTag("Flag"))
        {
            hasFlag = false;
        }
    }
    
    void Look() {
        // Absolute stick readings used for the 0.05 dead zone in the single-axis branches.
        float joyX = Mathf.Abs(Input.GetAxis("Joy X4"));
        float joyY = Mathf.Abs(Input.GetAxis("Joy Y4"));
        
        // Escape loads mainMenu at once, even while the win screen holds time at zero.
        if (Input.GetKey(KeyCode.Escape)){
            Application.LoadLevel("mainMenu");
        }
        
        if (axes == RotationAxes.MouseXAndY)
        {
            // Yaw uses the Joy X4 reading with mousesensitivityX and has no clamp.
            float rotationX = transform.localEulerAngles.y + Input.GetAxis("Joy X4") * mousesensitivityX;
            
            rotationY += Input.GetAxis("Joy Y4") * mousesensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            
            // Pitch is negated so that a positive rotationY looks up.
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0); 
        }
        
        else if (axes == RotationAxes.MouseX)

        {
            // Stick drift at or below 0.05 is ignored. Mouse X4 is added every frame.
            if (joyX > 0.05)
                transform.Rotate(0, Input.GetAxis("Joy X4") * joysensitivityX, 0);

            transform.Rotate(0, Input.GetAxis("Mouse X4") * mousesensitivityX, 0);
        }
        
        else

        {
            if (joyY > 0.05)
                rotationY += Input.GetAxis("Joy Y4") * joysensitivityY;

            // For example, rotationY 50 plus 1 times 15 gives 65, which is clamped to 60.
            rotationY += Input.GetAxis("Mouse Y4") * mousesensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
           
            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Impacts at or below 2 units/s relative speed are ignored, both for damage and for
        // picking up the flag.
        if (collision.relativeVelocity.magnitude > 2)
        {
            // Damage is taken once per contact point, so one bullet collision can count more than
            // once.
            foreach (ContactPoint contact in collision.contacts)
            {
                // A contact that kills the player stops the remaining contacts of the same
                // collision from acting.
                if (health > 0)
                {
                    if (contact.otherCollider.CompareTag("Bullet1"))
                    {
                        health -= damage;
                        if (health <= 0)
                        {
                            // Body and gun appear at deadSpawn. The Shotgun child is destroyed,
                            // and the other children, including a carried flag, are detached
                            // before this object is destroyed.
                            Instantiate(body, deadSpawn.position, deadSpawn.rotation);
                            Instantiate(gun, deadSpawn.position, deadSpawn.rotation);

                            Destroy(transform.FindChild("Shotgun").gameObject);
                            transform.DetachChildren();
                            isDead = true;
                            // The shooter is credited by bullet tag: Bullet1 raises kills1, and
                            // the next branches raise kills2 and kills3.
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
                            Instantiate(body, deadSpawn.position, deadSpawn.rotation);
                            Instantiate(gun, deadSpawn.position, deadSpawn.rotation);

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
                            Instantiate(body, deadSpawn.position, deadSpawn.rotation);
                            Instantiate(gun, deadSpawn.position, deadSpawn.rotation);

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
                        // The flag is parented half a unit up and half a unit back from the
                        // player. It keeps the world rotation it had at pick-up, then follows the
                        // player's turns.
                        contact.otherCollider.gameObject.transform.parent = gameObject.transform;
                        contact.otherCollider.gameObject.transform.localPosition = new Vector3(0, .5f, -.5f);
                        // From the next Update on, score4 grows each frame until the flag's
                        // contact ends.
                        hasFlag = true;
                    }
                    if (contact.otherCollider.CompareTag("Flag") && isDead)
                    {
                        Instantiate(flag, deadSpawn.position, deadSpawn.rotation);
                        hasFlag = false;
                    }

                }
            }
        }

    }    

    void OnGUI()
    {
        // At 1280x720 with a 32 px image, crosshairX is 960-16=944 and crosshairY is 540-16=524.
        float crosshairX = (Screen.width - Screen.width / 4) - crosshairImage.width / 2;
        float crosshairY = (Screen.height / 4 + Screen.height / 2) - crosshairImage.height / 2;

        GUI.skin = customSkin;
        GUI.color = Color.blue;
        // CeilToInt counts a second as soon as it begins, so 12.3 seconds held shows as 13.
        roundedSeconds = Mathf.CeilToInt(GlobalValues.score4);
        GUI.Label(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 30, 1000, 300), "Health: " + health);
        // The score label sits 20 px above the health label, right of centre.
        GUI.Label(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 10, 1000, 300), "Score: " + roundedSeconds);
        GUI.Label(new Rect(Screen.width - 100, Screen.height / 2 + 30, 1000, 300), "Kills: " + GlobalValues.kills4);
        GUI.Label(new Rect(Screen.width - 100, Screen.height / 2 + 10, 1000, 300), "Deaths: " + GlobalValues.deaths4);
        GUI.DrawTexture(new Rect(crosshairX, crosshairY, crosshairImage.width, crosshairImage.height), crosshairImage);
        // Each overlay sets GUI.color, and that colour stays set for later labels. The win banner
        // therefore takes the last colour set: blue, cyan or red.
        if (isPaused)
        {
            GUI.color = Color.cyan;
            GUI.Label(new Rect(Screen.width / 2 - 60, Screen.height / 2 - 100, 200, 70), "PAUSED");
            GUI.Label(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 50, 600, 70), "Press the Back key to Resume");
            GUI.Label(new Rect(Screen.width / 2 - 85, Screen.height / 2, 600, 70), "Tap to Exit");
        }
        if (byebye)
        {
            GUI.color = Color.red;
            GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 100, 600, 70), "You lost the Bell Tower!");
            GUI.Label(new Rect(Screen.width / 2 - 160, Screen.height / 2 - 50, 600, 70), "Tap to play more");
            GUI.Label(new Rect(Screen.width / 2 - 230, Screen.height / 2, 600, 70), "Press the Back key to Quit");
        }
        if (gameOver)
        {
            // The win banner shows the rounded score, which is usually 60 because the match ends
            // on the first frame past 59.
            GUI.Label(new Rect(Screen.width / 2 - 370, 80, 600, 70), "Player 4 Wins with " + roundedSeconds + " seconds!");
            GUI.Label(new Rect(Screen.width / 2 - 380, 100, 600, 70), "Press Escape to go to Main Menu");   
            // Time stays at 0 on frames without Escape held. Because the time scale is global,
            // pressing Escape sets it back to 1 before Look loads the menu.
            Time.timeScale = Input.GetKey(KeyCode.Escape) ? 1 : 0;
        }

    }
}

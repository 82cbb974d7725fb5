/*
 * Reads touch or gamepad input each frame and drives the attached FPSController (aim, move, jump)
 * and GunHanddle (shoot, zoom). The static mode flags choose the input source. Gyro mode swaps
 * which of GyroController and FPSController is enabled. A shot sets the static firstFire flag and
 * notifies scene objects that it finds by name.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (FPSController))]
public class FPSInputController : MonoBehaviour
{

    GunHanddle gunHanddle;
    FPSController FPSmotor;

    public TouchScreenVal touchMove;
    public TouchScreenVal touchAim;
    public TouchScreenVal touchShoot;
    public TouchScreenVal touchZoom;
    public Texture2D ImgButton;
    public Texture2D imgbg;
    public Texture2D firebtn;
    public Texture2D scopebtn;
    private Rect shootRect;
    private Rect zoomRect;

    float JS_XAXIS;
    float JS_YAXIS;
    float JS_3RDAXIS;
    float JS_4THAXIS;
    float JS_5THAXIS;
    float JS_6THAXIS;

    public Text valueOfInputs;

    public static bool JoystickConnected;

    public static bool PlayWithGamepad;
    public static bool PlayWithTouchControls;
    public static bool PlayWithGyrocontrols;

    public GyroController myGyroController;
    public FPSController myFpsController;

    public float TouchSensMult = 0.05f;


    void Start ()
    {
		FPSInputController.firstFire = false;
		// Button sizes scale with screen width. On a 1920-pixel-wide screen the shoot button is
		// 240 square and the zoom button is 192 square.
		shootRect = new Rect (-25, -10, Screen.width / 8, Screen.width / 8);
		touchShoot = new TouchScreenVal (shootRect, TouchPosition.BottomRight);

		zoomRect = new Rect (-15, -3, Screen.width / 10, Screen.width / 10);
		touchZoom = new TouchScreenVal (zoomRect, TouchPosition.MiddleRight);

		Application.targetFrameRate = 60;
		Screen.lockCursor = true;
		firstFire = false;

        // Seeds a sensitivity of 1 on first run. Without it, PlayerPrefs.GetFloat would return 0
        // and gamepad aim would be zeroed.
        if (PlayerPrefs.HasKey("PlayerSensitivity") == false)
        {
            PlayerPrefs.SetFloat("PlayerSensitivity", 1);
        }

        myGyroController = GetComponent<GyroController>();
        myFpsController = GetComponent<FPSController>();
    }

    /// <summary>
    /// Awake runs before Start, so FPSmotor and gunHanddle are set before the first Update. The
    /// axis reads here capture values at that moment only.
    /// </summary>
    void Awake ()
    {
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();

        JS_XAXIS = Input.GetAxisRaw("X axis");
        JS_YAXIS = Input.GetAxisRaw("Y axis");
        JS_3RDAXIS = Input.GetAxisRaw("3rd axis");
        JS_4THAXIS = Input.GetAxisRaw("4th axis");
        JS_5THAXIS = Input.GetAxisRaw("5th axis");
        JS_6THAXIS = Input.GetAxisRaw("6th axis");
    }// awake

    public void zoombtnpress()
    {
        gunHanddle.Zoom();
    }

    // Update is called once per frame
    void Update ()
    {
        // The mode flags are static and set outside this class. If touch and gamepad are both
        // true, or both false, no aim branch runs.
        if (PlayWithTouchControls && !PlayWithGamepad)
        {
            this.myGyroController.enabled = false;
            this.myFpsController.enabled = true;

            Vector2 aimAxis = touchAim.OnDragDirection(true);
            // Vertical drag is inverted before scaling. With TouchSensMult 0.05, a drag of (20,
            // 10) becomes an aim of (1, -0.5).
            FPSmotor.Aim(new Vector2(aimAxis.x, -aimAxis.y) * TouchSensMult);
        }

        if (PlayWithGamepad && !PlayWithTouchControls)
        {
            if (!PlayWithGyrocontrols)
            {
                // Stored sensitivity scales both stick axes. A stick value of 0.5 with sensitivity
                // 2 gives an aim of 1.
                FPSmotor.Aim(new Vector2(Input.GetAxisRaw("3rd axis") * PlayerPrefs.GetFloat("PlayerSensitivity"), Input.GetAxisRaw("4th axis") * PlayerPrefs.GetFloat("PlayerSensitivity")));
                this.myGyroController.enabled = false;
                this.myFpsController.enabled = true;
            }
            else if (PlayWithGyrocontrols)
            {
                // GyroController takes over aiming. Move and Jump below are still called directly,
                // because disabling a component only stops its Unity callbacks such as Update.
                this.myGyroController.enabled = true;
                this.myFpsController.enabled = false;
            }
        }

        // Movement always comes from the touch stick in every mode. Its x maps to strafe and its y
        // to forward (z).
        Vector2 moveAxis = touchMove.OnTouchDirection(false);
        FPSmotor.Move(new Vector3(moveAxis.x, 0f, moveAxis.y));

        FPSmotor.Jump(Input.GetButton("Jump"));

        // Touch firing also requires ControllerSensitivity.AllowedFire to be true.
        if (PlayWithTouchControls && !PlayWithGamepad && touchShoot.OnTouchPress() && ControllerSensitivity.AllowedFire == true)
        {

            gunHanddle.Shoot();

            FPSInputController.firstFire = true;

            if (GameObject.Find("ImpFunctions"))
            {
                // DontRequireReceiver avoids an error when no FirstFireDone method exists on the
                // target.
                GameObject.Find("ImpFunctions").transform.SendMessage("FirstFireDone", SendMessageOptions.DontRequireReceiver);
            }

            if (GameObject.Find("ClimbingSlodier"))
            {
                // Enables the hoMove component on these named objects once a shot is fired.
                GameObject.Find("ClimbingSlodier").GetComponent<hoMove>().enabled = true;
            }

            if (GameObject.Find("MovingTank"))
            {
                GameObject.Find("MovingTank").GetComponent<hoMove>().enabled = true;
            }

        }

        if (PlayWithGamepad && !PlayWithTouchControls)
        {
            // GetButton stays true while the button is held, so Shoot is called every frame of the
            // hold. Any rate limit is left to GunHanddle.
            if (Input.GetButton("joystick button 5") || Input.GetButton("joystick button 3"))
            {
                gunHanddle.Shoot();

                FPSInputController.firstFire = true;

                if (GameObject.Find("ImpFunctions"))
                {
                    GameObject.Find("ImpFunctions").transform.SendMessage("FirstFireDone", SendMessageOptions.DontRequireReceiver);
                }

                if (GameObject.Find("ClimbingSlodier"))
                {
                    GameObject.Find("ClimbingSlodier").GetComponent<hoMove>().enabled = true;
                }

                if (GameObject.Find("MovingTank"))
                {
                    GameObject.Find("MovingTank").GetComponent<hoMove>().enabled = true;
                }
            }
        }

        if (touchZoom.OnTouchRelease())
        {
        }
    }// Update

    /// <summary>
    /// Draws the move, aim and zoom controls. The shoot region is not drawn here.
    /// </summary>
    void OnGUI ()
    {
        touchMove.Draw();
        touchAim.Draw();
        touchZoom.Draw1(imgbg, scopebtn);
    }

    /// <summary>
    /// Static, so it is shared across instances and readable from other scripts. Start resets it to
    /// false.
    /// </summary>
    public static bool firstFire = false;
}

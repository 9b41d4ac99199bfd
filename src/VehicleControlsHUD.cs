/*
 * Turns on-screen touch controls into input for the player's car and its minigun. Start sizes the
 * GUI textures from the screen resolution, finds the tagged player and minigun, and applies the
 * steering layout saved in PlayerPrefs. Each frame, Update reads ButtonInput states on the race,
 * brake and gun textures. It writes motorInput, andHandBrake and steerInput on CarControllerV1_8,
 * or calls Shoot on WeaponLauncher. The gear texture toggles a sign that race multiplies into
 * motorInput, and the public mode methods can switch layouts at any time.
 */
using UnityEngine;

public class VehicleControlsHUD : MonoBehaviour
{

    public GameObject player;
    public GameObject miniGun;
    public GUITexture race;
    public GUITexture brake;
    public GUITexture gear;
    public Texture[] gearTextures;
    public GameObject steering;
    public GUITexture gun;
    public GUITexture leftArrow;
    public GUITexture rightArrow;

    /// <summary>
    /// Selects how steering is read: 0 steering wheel, 1 arrow buttons, 2 accelerometer; any other
    /// value leaves steerInput untouched.
    /// </summary>
    public int handlingMode;
    /// <summary>
    /// Sign multiplied into motorInput; a touch ending on the gear texture flips it between 1 and
    /// -1.
    /// </summary>
    public int direction = 1;
    // Use this for initialization
    void Start()
    {
        // Found by tag here and searched again in Update while still null, so the HUD works if
        // these objects appear later.
        player = GameObject.FindGameObjectWithTag("Player");
        miniGun = GameObject.FindGameObjectWithTag("Minigun");

        // Sizes scale with the screen: on a 1500x900 screen the brake is 200 wide and 180 high.
        brake.pixelInset = new Rect(0, 0, Screen.width / 7.5f, Screen.height / 5f);
        gear.pixelInset = new Rect(0, 0, Screen.width / 13.15f, Screen.height / 5f);
        race.pixelInset = new Rect(0, 0, Screen.width / 7.5f, Screen.height / 3.47f);
        // Gun and arrows divide the width for both dimensions, so they stay square whatever the
        // aspect ratio.
        gun.pixelInset = new Rect(0, 0, Screen.width / 10.9f, Screen.width / 10.9f);

        leftArrow.pixelInset = new Rect(0, 0, Screen.width / 7.5f, Screen.width / 7.5f);
        rightArrow.pixelInset = new Rect(0, 0, Screen.width / 7.5f, Screen.width / 7.5f);

        // The saved mode defaults to 0; the matching method re-applies its layout and writes the
        // value back.
        handlingMode = PlayerPrefs.GetInt("HandelingMode", 0);
        if (handlingMode == 0)
        {
            SteeringHandelingMode();
        }
        else if (handlingMode == 1)
        {
            ArrowsHandelingMode();
        }
        else if (handlingMode == 2)
        {
            AccelerometerHandelingMode();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        if (miniGun == null)
        {
            miniGun = GameObject.FindGameObjectWithTag("Minigun");
        }

        // When the second finger lifts off the gear, direction is negated and texture 1 is shown
        // if it was 1. In the other case, a first finger ending on the gear in the same frame is
        // handled here before the final negation.
        if (Input.touchCount > 1)
        {
            if (gear.HitTest(Input.GetTouch(1).position))
            {
                if (Input.GetTouch(1).phase == TouchPhase.Ended)
                {
                    if (direction == 1)
                    {
                        gear.texture = gearTextures[1];
                    }
                    else
                    {
                        bool firstTouchHandled = false;
                        if (gear.HitTest(Input.GetTouch(0).position))
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                            {
                                if (direction == 1)
                                {
                                    gear.texture = gearTextures[1];
                                }
                                else
                                {
                                    gear.texture = gearTextures[0];
                                }
                                direction = direction * -1;

                                firstTouchHandled = true;
                            }
                        }

                        if (!firstTouchHandled)
                        {
                            gear.texture = gearTextures[0];
                        }
                    }
                    direction = direction * -1;
                }
            }
        }
        // Not an else: with two touches the first finger lifting off the gear flips it too.
        if (Input.touchCount > 0)
        {
            // Lifting the first finger on the gear shows texture 1 when leaving direction 1, or
            // texture 0 when leaving -1, then negates direction.
            if (gear.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (direction == 1)
                    {
                        gear.texture = gearTextures[1];
                    }
                    else
                    {
                        gear.texture = gearTextures[0];
                    }
                    direction = direction * -1;
                }
            }
        }

        // Holding race sets motorInput to 1 or -1 depending on direction; releasing it sets 0.
        if (race.GetComponent<ButtonInput>().isActive && player != null)
        {
            player.GetComponent<CarControllerV1_8>().motorInput = 1 * direction;
        }
        else if (!race.GetComponent<ButtonInput>().isActive && player != null)
        {
            player.GetComponent<CarControllerV1_8>().motorInput = 0;
        }

        // The handbrake flag mirrors the brake button: set while held, cleared on release.
        if (brake.GetComponent<ButtonInput>().isActive && player != null)
        {
            player.GetComponent<CarControllerV1_8>().andHandBrake = true;
        }
        else if (!brake.GetComponent<ButtonInput>().isActive && player != null)
        {
            player.GetComponent<CarControllerV1_8>().andHandBrake = false;
        }

        // Shoot is called on every frame the gun button stays held.
        if (gun.GetComponent<ButtonInput>().isActive && miniGun != null)
        {
            miniGun.GetComponent<WeaponLauncher>().Shoot();
        }

        //Handeling mode

        if (handlingMode == 0)
        {
            if (player != null)
            {
                // The wheel angle is scaled by 0.0028, so an angle of 180 gives steerInput 0.504.
                player.GetComponent<CarControllerV1_8>().steerInput = steering.GetComponent<rotatingGuiTexture>().angle * 0.0028f;
            }
        }
        else if (handlingMode == 1)
        {
            // Left is checked before right, so holding both steers left; with neither held,
            // steerInput eases back to 0.
            if (leftArrow.GetComponent<ButtonInput>().isActive)
            {
                if (player != null)
                {
                    // Lerp with 0.1 closes a tenth of the remaining gap each frame: from 0 it goes
                    // to -0.1, then -0.19, then -0.271.
                    player.GetComponent<CarControllerV1_8>().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8>().steerInput, -1f, 0.1f);
                }
            }
            else if (rightArrow.GetComponent<ButtonInput>().isActive)
            {
                if (player != null)
                {
                    player.GetComponent<CarControllerV1_8>().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8>().steerInput, 1, 0.1f);
                }
            }
            else if (!leftArrow.GetComponent<ButtonInput>().isActive && !rightArrow.GetComponent<ButtonInput>().isActive && player != null)
            {
                player.GetComponent<CarControllerV1_8>().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8>().steerInput, 0, 0.1f);
            }
        }

        else if (handlingMode == 2)
        {
            if (player != null)
            {
                // Sideways tilt is amplified by 1.6 and smoothed the same way; a reading of 0.5
                // targets 0.8.
                player.GetComponent<CarControllerV1_8>().steerInput = Mathf.Lerp(player.GetComponent<CarControllerV1_8>().steerInput, Input.acceleration.x * 1.6f, 0.1f);
                
            }
        }

    }

    /// <summary>
    /// Each mode method shows only its own steering widgets, places brake, gun and gear in
    /// normalized screen positions, saves the mode and sets handlingMode so Update switches at
    /// once.
    /// </summary>
    public void SteeringHandelingMode()
    {
        steering.gameObject.SetActive(true);
        leftArrow.gameObject.SetActive(false);
        rightArrow.gameObject.SetActive(false);

        brake.transform.localPosition = new Vector3(0.69f, 0.03f, 0);
        gun.transform.localPosition = new Vector3(0.89f, 0.4f, 0);
        gear.transform.localPosition = new Vector3(0.9f, 0.65f, 0);

        PlayerPrefs.SetInt("HandelingMode", 0);
        handlingMode = 0;

    }
    public void ArrowsHandelingMode()
    {
        steering.gameObject.SetActive(false);
        leftArrow.gameObject.SetActive(true);
        rightArrow.gameObject.SetActive(true);

        brake.transform.localPosition = new Vector3 (0.69f, 0.03f, 0);
        gun.transform.localPosition = new Vector3(0.89f, 0.4f, 0);
        gear.transform.localPosition = new Vector3(0.9f, 0.65f, 0);

        PlayerPrefs.SetInt("HandelingMode", 1);
        handlingMode = 1;

    }
    public void AccelerometerHandelingMode()
    {
        steering.gameObject.SetActive(false);
        leftArrow.gameObject.SetActive(false);
        rightArrow.gameObject.SetActive(false);

        brake.transform.localPosition = new Vector3(0.69f, 0.03f, 0);
        gun.transform.localPosition = new Vector3(0.04f, 0.4f, 0);
        // Here the gun moves to the left side (x 0.04) and the gear sits lower (y 0.38) than in
        // the other two layouts.
        gear.transform.localPosition = new Vector3(0.86f, 0.38f, 0);

        PlayerPrefs.SetInt("HandelingMode", 2);
        handlingMode = 2;

    }
}

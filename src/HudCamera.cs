/*
 * Turns the on-screen HUD buttons and the throttle slider into train motion, sound and camera
 * changes. The UI handlers only set flags, and Update reads them each frame. It moves a shared
 * Speed toward the slider, applies the hand brake and nudges the steering. It then pushes Speed
 * into the waypoints script on Engines[0] and the waypoints2 scripts on Engines[1] and Engines[2].
 * Pause, Resume, Home and Restart work through Time.timeScale, and camera steps the follow camera
 * through preset distance, height and rotation values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HudCamera : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the most recently created HudCamera.
    /// </summary>
    public static HudCamera instance;
    public Slider throttle;
    private float currentSpeedValue = 1f;
    private bool IsThrottleTouched;
    private float throttlevalue;
    public GameObject[] Engines;
    private bool handBrakePressed;
    private bool rightBtn;
    private bool leftBtn;
    private bool upBtn;
    private bool downBtn;
    public bool hornPressed = true;
    public GameObject horn;
    public GameObject pauseMenu;
    public GameObject loading;
    public Text speedText;
    public Text time;
    public Button brake;
    private float Speed;
    public Sprite pressedBrake;
    public GameObject mainCamera;
    public GameObject[] Forks;
    [HideInInspector]
    public SmoothFollowCSharp cameraScript;
    public GameObject target;
    private bool isPause = false;
    public float[] distance;
    public float[] height;
    public float[] rotation;
    public float[] LevelTime;
    public bool isTrain;
    /// <summary>
    /// Starts at 1, so the first camera call uses preset index 1.
    /// </summary>
    private int cameraPosition = 1;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        cameraScript = (SmoothFollowCSharp)mainCamera.GetComponent("SmoothFollowCSharp");
    }

    // Update is called once per frame
    void Update()
    {
        throttlevalue = throttle.value;
        // The cast applies before the multiplication, so a Speed of 3.7 shows as 3 * 5 = 15 mph.
        speedText.GetComponent<Text>().text = System.Convert.ToString((int) Speed * 5) + " mph";
        if (!isPause)
        {
            //Speed Control
            if (IsThrottleTouched)
            {
                // Speed moves 0.01 per frame toward the slider value. Each step raises or lowers
                // it and keeps currentSpeedValue equal to it, so Speed settles by oscillating
                // around the slider value. The engine sound's pitch follows by 0.0005 per step.
                if (throttlevalue >= currentSpeedValue)
                {
                    Speed = Speed + 0.01f;
                    currentSpeedValue = Speed;
                    Engines[0].GetComponent<waypoints>().speed = Speed;
                    Engines[1].GetComponent<waypoints2>().speed = Speed;
                    Engines[2].GetComponent<waypoints2>().speed = Speed;

                    Engines[0].GetComponent<AudioSource>().pitch = Engines[0].GetComponent<AudioSource>().pitch + 0.0005f;
                }
                else if (throttlevalue <= currentSpeedValue)
                {
                    Speed = Speed - 0.01f;
                    currentSpeedValue = Speed;
                    Engines[0].GetComponent<waypoints>().speed = Speed;
                    Engines[1].GetComponent<waypoints2>().speed = Speed;
                    Engines[2].GetComponent<waypoints2>().speed = Speed;

                    Engines[0].GetComponent<AudioSource>().pitch = Engines[0].GetComponent<AudioSource>().pitch - 0.0005f;
                }

            }

            // Braking drops Speed by 0.07 per frame while it is above zero and zeroes the slider,
            // so the throttle branch afterwards also pulls Speed down instead of back up.
            if (handBrakePressed && Speed > 0f)
            {
                throttle.value = 0;
                brake.image.overrideSprite = pressedBrake;
                Speed = Speed - 0.07f;
                Engines[0].GetComponent<waypoints>().speed = Speed;
                Engines[1].GetComponent<waypoints2>().speed = Speed;
                Engines[2].GetComponent<waypoints2>().speed = Speed;
                currentSpeedValue = Speed;
                Engines[0].GetComponent<AudioSource>().pitch = Engines[0].GetComponent<AudioSource>().pitch - 0.0015f;
            }
        }

            // Steering runs outside the pause check. directionX moves 0.01 per frame up to about
            // plus or minus 0.1 and snaps to 0 as soon as neither button is held.
            if (rightBtn && Engines[0].GetComponent<waypoints>().directionX < 0.1f)
            {
                Engines[0].GetComponent<waypoints>().directionX = Engines[0].GetComponent<waypoints>().directionX + 0.01f;
            }

            if (leftBtn && Engines[0].GetComponent<waypoints>().directionX > -0.1f)
            {
                Engines[0].GetComponent<waypoints>().directionX -= 0.01f;
            }

            if (!rightBtn && !leftBtn)
                Engines[0].GetComponent<waypoints>().directionX = 0;
        

        
    }

    public void OnThrottleUp()
    {
        IsThrottleTouched = true;
    }

    public void HandBreakPressed()
    {
        handBrakePressed = true;
        brake.image.overrideSprite = pressedBrake;
    }

    public void HandBreakReleased()
    {
        handBrakePressed = false;
        brake.image.overrideSprite = null;
    }

    public void RightBtnPressed()
    {
        rightBtn = true;
       
    }

    public void RightBtnReleased()
    {
        rightBtn = false;
       
    }

    public void LeftBtnPressed()
    {
        leftBtn = true;
        
    }

    public void LeftBtnReleased()
    {
        leftBtn = false;
       
    }

    public void UpBtnPressed()
    {
        upBtn = true;
    }

    public void UpBtnReleased()
    {
        upBtn = false;
    }

    public void DownBtnPressed()
    {
        downBtn = true;
    }

    public void DownBtnReleased()
    {
        downBtn = false;
    }

    public void Horn()
    {
        if (hornPressed)
        {
            horn.GetComponent<AudioSource>().Play();
            hornPressed = false;
            // Blocks repeat horn presses for four seconds. WaitForSeconds uses scaled time, so the
            // wait does not advance while the game is paused.
            StartCoroutine("Delay");
        }
    }

    public void Pause()
    {
        Time.timeScale = 0;
        isPause = true;
        pauseMenu.SetActive(true);
    }

    public void Home()
    {
        // timeScale is global and carries over to the next scene, so it is restored before
        // loading.
        Time.timeScale = 1;
        loading.SetActive(true);
        Application.LoadLevel("MainMenu");
    }

    public void Restart()
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        isPause = false;
        pauseMenu.SetActive(false);
    }

    public void camera()
        {
            target.transform.localRotation = Quaternion.Euler(0, rotation[cameraPosition], 0);
            cameraScript.distance = distance[cameraPosition];
            cameraScript.height = height[cameraPosition];
          
            cameraPosition = cameraPosition + 1;
            // Wraps the index so the presets cycle 1, 2, 3, 4, 0; each preset array needs at least
            // five entries.
            if (cameraPosition == 5)
                cameraPosition = 0;

        
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(4f);
        hornPressed = true;
    }
}

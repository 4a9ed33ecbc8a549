/*
 * Drives the tagged player with an on-screen touch joystick drawn by this object's GUITexture.
 * Update finds a touch on the texture and remembers its finger. Each frame moveJoyStick turns that
 * finger's position into a clamped offset from the stick's rest position and picks a speed band,
 * clip and sound. moveHorseWithRotation then turns and moves the player's CharacterController from
 * that offset. When every finger lifts, the stick snaps back, StaticVariables.isHorseMoving is
 * cleared and an idle clip plays. Nothing runs while StaticVariables.game_Pause is set.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour
{
    public Transform player;

    public Transform MainCamera;

    float speed = 1f;

    public float playerSpeed = 0.5f;

    public GameObject Pivot;
    
    /// <summary>
    /// Largest distance, in 0–1 screen fractions, the stick may move from rest. The speed bands at
    /// 0.04 and 0.07 are measured against the clamped distance, so the band above 0.07 needs a
    /// value over 0.07.
    /// </summary>
    public float maxJoyDelta = 0.05f;

    /// <summary>
    /// Set on the first frame of a press so player and camera yaw are aligned once per press;
    /// cleared on release.
    /// </summary>
    bool isonetimeonly;
    
    // character controller
    CharacterController controller;

    bool isMovingBackWard;

    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    Transform joyTrans;
    bool isJoyStickTouched;
    int touchToWatch = -1;

    float distanceSpeed;

    // Use this for initialization
    void Start()
    {
        joyTrans = transform;

        joystickOrigionalpos = transform.position;

        AnimationClipsIdle = new string[6] { "idle", "idle", "idle", "idle", "idle", "idle"  };

        AnimationClipsWalk = new string[3] { "walk", "walk", "run" };

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

    }

    /// <summary>
    /// runIdleAnim advances this 3, 4, 5, then wraps to 1, so index 0 is not used.
    /// </summary>
    int animIndex=3;

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame rather than cached in Start.
        player = GameObject.FindWithTag("Player").transform;
        
        controller = player.gameObject.GetComponent<CharacterController>();
        
        if (isJoyStickTouched == true && isonetimeonly == false)
        {
            isonetimeonly = true;
            // The player takes the camera's yaw first and the camera then copies it back, so both
            // face the same way; the follow script's horizontal offset is then cleared.
            player.transform.localEulerAngles = new Vector3(0f, MainCamera.transform.localEulerAngles.y, 0f);
            MainCamera.transform.localEulerAngles = new Vector3(0f, player.transform.localEulerAngles.y, 0f);
            MainCamera.GetComponent<SmoothFollowOLD>().AngleOffsetX = 0f;
        }
        if (StaticVariables.game_Pause == false)
        {
            {
                if (Input.touchCount > 0 && isJoyStickTouched == false)
                {
                    for (int x = 0; x < Input.touchCount; x++)
                    {
                        if (GetComponent<GUITexture>() != null)
                        {
                            if (GetComponent<GUITexture>().HitTest(Input.GetTouch(x).position))
                            {
                                isJoyStickTouched = true;
                                // Stores the finger id, since a touch's index shifts when an earlier
                                // finger lifts.
                                touchToWatch = Input.GetTouch(x).fingerId;
                                break;
                            }
                        }
                    }
                }
                else if (Input.touchCount == 0 && isJoyStickTouched == true)
                {
                    // Release happens only when no finger remains on screen; lifting the stick
                    // finger while another touch is down keeps the stick active.
                    isJoyStickTouched = false;
                    isonetimeonly = false;
                    joyTrans.position = joystickOrigionalpos;
                    touchToWatch = -1;
                    StaticVariables.isHorseMoving = false;
                    runIdleAnim();
                }

                if (isJoyStickTouched == true && Input.touchCount > 0)
                {
                    
                    if (Input.GetTouch(0).position.x < Screen.width / 1)
                    {
                        joyTrans.position = moveJoyStick();
                        moveHorseWithRotation();
                    }
                    else
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        runIdleAnim();
                    }
                }
            }
        }
    }

    // moving the joystick
    Vector3 moveJoyStick()
    {
        // Falls back to the first touch when the remembered finger is not among the current
        // touches.
        Touch touch = Input.GetTouch(0);
        for (int t = 0; t < Input.touchCount; t++)
        {
            if (Input.GetTouch(t).fingerId == touchToWatch)
            {
                touch = Input.GetTouch(t);
            }
        }
        float xx = touch.position.x / Screen.width;
        float yy = touch.position.y / Screen.height;

        Vector3 joy = new Vector3(xx, yy, 0);
        // Example: rest (0.1, 0.15) and a touch at (0.2, 0.15) give offset (0.1, 0), which is
        // clamped to (0.05, 0). joy is then (0.15, 0.15), joyDelta (0, 0, 0.05) and distanceSpeed
        // 0.05, the middle band.
        joy = Vector3.ClampMagnitude(new Vector3(joy.x - joystickOrigionalpos.x, joy.y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
        // joyDelta.x is the negated vertical offset and joyDelta.z the horizontal offset;
        // moveHorseWithRotation turns by z and moves by both.
        joyDelta = new Vector3(-1f * (joy.y - joystickOrigionalpos.y), 0, joy.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(joy, joystickOrigionalpos);

        // Reads the stick's position from the previous frame, because Update assigns the returned
        // value only after this call.
        if (joyTrans.position.y < .11)
        {
            isMovingBackWard = true;
        }
        else
        {
            isMovingBackWard = false;
        }

        // Below 0.04, or when counted as backward: speed 1, clip index 1. From 0.04 to 0.07: speed
        // 2, index 0. Above 0.07: speed 3, the run clip and sound 7.
        if( distanceSpeed < .04 || isMovingBackWard == true)
        {
            speed = 1f;
            runWalkAnim(1);
            mAudioScript.playMusic(6);
        }
        else if( distanceSpeed >= .04 && distanceSpeed <= .07)
        {
            speed = 2f;
            runWalkAnim(0);
            mAudioScript.playMusic(6);
        }
        else if (distanceSpeed > .07)
        {
            speed = 3f;
            runWalkAnim(2);
            mAudioScript.playMusic(7);
        }

        return joy;
    }

    string[] AnimationClipsIdle;
    public void runIdleAnim()
    {
        if (StaticVariables.isHorseAnimatingJumporRearUp == false)
        {
            player.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);
            animIndex++;
            
            if (animIndex > 5)
            {
                animIndex = 1;
            }
        }
    }

    string[] AnimationClipsWalk;
    public void runWalkAnim(int walkIndex )
    {
        if (StaticVariables.isHorseAnimatingJumporRearUp == false)
        {
            player.GetComponent<Animation>().Play(AnimationClipsWalk[walkIndex]);
        }
    }

    AudioScript mAudioScript;

    public void moveHorseWithRotation()
    {
        // Skipped while StaticVariables.isStandAnimRunning is set. Otherwise turns about the up
        // axis by horizontal offset × speed × 10 degrees per frame, e.g. 0.05 × 2 × 10 = 1 degree.
        if (StaticVariables.isStandAnimRunning == false)
        {
            // rotate character
            player.Rotate(player.up * joyDelta.z * speed * 10f);
            // The two minus signs cancel on the forward term, so pushing up moves forward and
            // pushing right strafes right. Example: vertical offset 0.05, speed 2, playerSpeed 0.5
            // gives 0.05 × 0.5 × 2 × 15 = 0.75 units per second.
            controller.Move(((player.forward * joyDelta.x) - (player.right * joyDelta.z)) * playerSpeed * Time.deltaTime * -1f * speed * 15);
            
            StaticVariables.isHorseMoving = true;

        }
    }
}

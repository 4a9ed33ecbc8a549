/*
 * Drives the tagged player from a joystick GUITexture, using touches on Android and iPhone and the
 * left mouse button elsewhere. Update decides each frame whether the stick is held. While it is,
 * moveJoyStick turns the pointer position into a clamped offset from rest and chooses a speed
 * band, clip and sound. moveHorseWithRotation then turns the player by the horizontal offset and
 * moves its CharacterController. Movement is forward along the player's facing at the band's rate,
 * or backward at a fixed rate when the stick sits low. Releasing snaps the stick back, clears
 * StaticVariables.isHorseMoving and plays an idle clip.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour
{
    public Transform player;

    public Transform MainCamera;

    float speed = 1f;

    public float playerSpeed = 0.5f;

    public GameObject Pivot;

    public float maxJoyDelta = 0.05f;

    /// <summary>
    /// Set by moveJoyStick when the stick's previous position is below 0.11; moveHorseWithRotation
    /// reads it to choose fixed backward motion.
    /// </summary>
    public bool isMovingBackWard;

    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    Transform joyTrans;
    bool isJoyStickTouched;



    bool isonetimeonly;


    float distanceSpeed;

    // Use this for initialization
    void Start()
    {
                   
        // Replaces any inspector value with the object tagged Pivot.
        Pivot = GameObject.FindWithTag("Pivot");

        joyTrans = transform;

        joystickOrigionalpos = transform.position;

        AnimationClipsIdle = new string[6] { "idle", "idle", "idle", "idle", "idle", "idle" };

        AnimationClipsWalk = new string[3] { "walk", "walk", "run" };

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
    }

    /// <summary>
    /// runIdleAnim cycles this 3, 4, 5, 1, 2, 3, so index 0 is not used.
    /// </summary>
    int animIndex = 3;

    // Update is called once per frame
    void Update()
    {


        player = GameObject.FindWithTag("Player").transform;

        controller = player.GetComponent<CharacterController>();
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // track a touch that starts on the GUI element
            isJoyStickTouched = false;
            // isJoyStickTouched is cleared just above, so on touch devices the stick counts as
            // held only in frames where some touch lies inside the texture. The first such touch
            // sets TouchPosition and fingerId.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (GetComponent<GUITexture>() != null)
                {
                    if (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                        if (isJoyStickTouched == false)
                        {
                            TouchPosition = Input.GetTouch(i).position;
                            isJoyStickTouched = true;
                            fingerId = Input.GetTouch(i).fingerId;
                        }
                }


                {


                    // Checked for every touch, inside the texture or not. When the remembered
                    // finger ends, the stick is released in that frame even if its hit test just
                    // set it held.
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        if ( Input.GetTouch(i).fingerId == fingerId)
                        {             
                                isJoyStickTouched = false;
                                joyTrans.position = joystickOrigionalpos;
                                // -1 so no finger id matches until a new touch on the texture is
                                // recorded.
                                fingerId = -1;
                                StaticVariables.isHorseMoving = false;
                                
                                runIdleAnim();
                            
                        }


                    }
                }
            }
        }
        else
        {
            // Desktop path: a press inside the texture holds the stick and, once per press, aligns
            // player and camera yaw and clears the follow script's horizontal offset. The touch
            // path does not do this alignment.
            if (Input.GetMouseButtonDown(0))
            {
                if (GetComponent<GUITexture>() != null)
                {
                    if (GetComponent<GUITexture>().HitTest(Input.mousePosition))
                    {
                        isJoyStickTouched = true;
                        if (isJoyStickTouched == true && isonetimeonly == false)
                        {
                            isonetimeonly = true;
                            player.transform.localEulerAngles = new Vector3(0f, MainCamera.transform.localEulerAngles.y, 0f);
                            MainCamera.transform.localEulerAngles = new Vector3(0f, player.transform.localEulerAngles.y, 0f);
                            MainCamera.GetComponent<SmoothFollowOLD>().AngleOffsetX = 0f;
                        }
                    }


                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                {
                
                    // Any left-button release clears the stick, wherever the press began.
                    isJoyStickTouched = false;
                    isonetimeonly = false;
                    joyTrans.position = joystickOrigionalpos;
                    
                    StaticVariables.isHorseMoving = false;
                    runIdleAnim();
                }
            }

        }
        
        // if touch is valid
        if (isJoyStickTouched == true)
        {
            // Runs on both paths while held; on touch devices that needs this frame's hit test to
            // have succeeded.
            joyTrans.position = moveJoyStick();
            moveHorseWithRotation();
        }
    }
    // moving the joystick
    Vector3 moveJoyStick()
    {

        // Mouse position by default; touch devices use TouchPosition instead, taken from the
        // latest frame whose touch hit the texture.
        float xx = Input.mousePosition.x / Screen.width;
        float yy = Input.mousePosition.y / Screen.height;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            xx = TouchPosition.x / Screen.width;
            yy = TouchPosition.y / Screen.height;
        }
        Vector3 joy = new Vector3(xx, yy, 0);
        // Example: rest (0.1, 0.15) and a pointer at (0.1, 0.3) give offset (0, 0.15), which is
        // clamped to (0, 0.05). distanceSpeed is then 0.05, so speed is 1.5.
        joy = Vector3.ClampMagnitude(new Vector3(joy.x - joystickOrigionalpos.x, joy.y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
        joyDelta = new Vector3(-1f * (joy.y - joystickOrigionalpos.y), 0, joy.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(joy, joystickOrigionalpos);


        // Uses the stick's position from the previous frame, because Update assigns the return
        // value after this call.
        if (joyTrans.position.y < .11)
        {
            isMovingBackWard = true;
        }
        else
        {
            isMovingBackWard = false;
        }

        // Speed is 0.5 below 0.04 or when backward, 1.5 from 0.04 to 0.07, and 3 above 0.07 with
        // the run clip and sound 7.
        if (distanceSpeed < .04 || isMovingBackWard == true)
        {
            speed = .5f;
            runWalkAnim(1);
            mAudioScript.playMusic(6);
        }
        else if (distanceSpeed >= .04 && distanceSpeed <= .07)
        {
            speed = 1.5f;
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

    Vector3 TouchPosition;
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

    CharacterController controller;
    string[] AnimationClipsWalk;
    public void runWalkAnim(int walkIndex)
    {
        if (StaticVariables.isHorseAnimatingJumporRearUp == false)
        {
            player.GetComponent<Animation>().Play(AnimationClipsWalk[walkIndex]);
        }
    }

    /// <summary>
    /// Finger that last touched the texture; it starts at 0 and is reset to -1 when that finger
    /// ends.
    /// </summary>
    int fingerId;
    AudioScript mAudioScript;

    public void moveHorseWithRotation()
    {
        // Skipped while StaticVariables.isStandAnimRunning is set. Otherwise turns about the up
        // axis by horizontal offset × speed × 10 degrees per frame.
        if (StaticVariables.isStandAnimRunning == false)
        {
            {
                // rotate character
                player.Rotate(player.up * joyDelta.z * speed * 10f);

                // Forward motion is playerSpeed × speed units per second along the player's
                // facing, e.g. 0.5 × 1.5 = 0.75. Backward motion is a fixed 10 units per second,
                // whatever the speed or playerSpeed.
                if (isMovingBackWard == false)
                    controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
                else
                    controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * 10f * -1f));

                // In this class it is cleared only by the release paths in Update.
                StaticVariables.isHorseMoving = true;
            }
        }
    }
}

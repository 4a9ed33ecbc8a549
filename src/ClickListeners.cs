/*
 * Connects the on-screen pause and jump buttons, plus the Escape key, to actions on this character
 * and on the object tagged Player. Start subscribes to DialogButton touch events. A jump plays
 * Jump at speed 1.3, and a coroutine returns to Idle before the clip ends. Pausing shows PauseObj,
 * and Update then keeps Controls and Pause hidden until PauseObj is inactive again.
 */
using UnityEngine;

/// <summary>
/// Wires the pause and jump buttons, starts the jump animation and, on Awake, shows only the
/// character picked by StaticVariables.DinoId.
/// </summary>
public class ClickListeners : MonoBehaviour
{
    private CharacterController controller;

    //ON/OFF Controls Option
    //Buttons Controls Option
    public GameObject Controls;
    //Pause Option Option
    public GameObject Pause;
    //Jump Option
    public GameObject Jump;
    //Pause Obj For Off and on
    public GameObject PauseObj;

    /// <summary>
    /// Bar hidden when the pause screen opens; no code in this class shows it again.
    /// </summary>
    public GameObject Buttons;

    public GameObject[] Dinos;

    private bool isjumped;
    private int JumpAudioCount;
    private Vector3 mainCameraActualPosition;
    private AudioScript mAudioScript;


    /// <summary>
    /// Start and every Update overwrite this with the object tagged Player, so a value set in the
    /// Inspector does not last.
    /// </summary>
    public Transform player;

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        controller = player.transform.GetComponent<CharacterController>();
        // Touch-down only plays the click sound; the pause itself happens on touch-up.
        Pause.GetComponent<DialogButton>().TouchDown_Click_Event += PauseClickListener;
        Pause.GetComponent<DialogButton>().TouchUp_Click_Event += PauseUpClickListener;
        Jump.GetComponent<DialogButton>().TouchDown_Click_Event += JumButtonClickListener;

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        mAudioScript.playMusic(-1);
    }

    public void JumpAnimStop()
    {
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        gameObject.GetComponent<Animation>().Play("Idle");
    }

   

    private System.Collections.IEnumerator JumpContinue()
    {
        // Ends 0.2 seconds before the Jump clip's length has passed, then clears the jump state.
        yield return new WaitForSeconds(GetComponent<Animation>()["Jump"].length - 0.2f);
        JumpAnimStop();
        isjumped = false;
    }

    public void JumButtonClickListener(GameObject Sender)
    {

        // Jumps are accepted only while moving, unpaused and not in the stand animation; the
        // shared flag set below stays true until JumpAnimStop clears it.
        if (!StaticVariables.isStandAnimRunning)
        {


            if (StaticVariables.isHorseMoving && !StaticVariables.game_Pause)
            {
                StaticVariables.isHorseAnimatingJumporRearUp = true;
                GetComponent<Animation>().Stop();

                
                GetComponent<Animation>()["Jump"].speed = 1.3f;
                GetComponent<Animation>().Play("Jump");
                isjumped = true;
                StartCoroutine(JumpContinue());
            }
        }

    }


    void PauseClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();

    }

    void PauseUpClickListener(GameObject sender)
    {
        player.GetComponent<Animation>().Play("idle");
        Buttons.SetActive(false);
        PauseObj.SetActive(true);
        PanoramaMonetization.Instance.ShowInterstitial();

    }

	private void Update()
	{
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // Escape pauses the same way a button release does, but only while
        // StaticVariables.GameExit is true.
        if (Input.GetKeyDown(KeyCode.Escape) && StaticVariables.GameExit)
        {
            PauseUpClickListener(Pause);
        }

        // Runs every frame, so Controls and Pause reappear as soon as PauseObj is deactivated
        // elsewhere.
        if (PauseObj.activeInHierarchy)
        {
            Controls.SetActive(false);
            Pause.SetActive(false);
        }
        else if (!PauseObj.activeInHierarchy)
        {
            Controls.SetActive(true);
            Pause.SetActive(true);
        }


    }

  
    void Awake()
    {
        for (int i = 0; i < Dinos.Length; i++)
        {
            // Dinos is zero-based while DinoId counts from one: DinoId 2 activates only Dinos[1],
            // and a DinoId outside 1..Length leaves every entry inactive.
            if (i == StaticVariables.DinoId - 1)
            {
                Dinos[i].SetActive(true);
            }
            else
            {
                Dinos[i].SetActive(false);
            }

        }

    }

}

/*
 * Runs a selection screen with four buttons, each playing a click sound on touch down and acting
 * on touch up: back and select load other scenes, while forward and backward step the shared
 * StaticVariables.DinoId. Update reads that id every frame, shows only the arrows that can still
 * move, and eases the main camera toward a fixed position for that id. Start must run first, since
 * it attaches every handler and caches the audio script the handlers use.
 */
using UnityEngine;

public class DinoSelection : MonoBehaviour {

	public GameObject Back;
	public GameObject Select;
	public GameObject Forward;
	public GameObject Backward;

	private AudioScript mAudioScript;
	
	void Start(){
		// Time.timeScale carries over between scene loads, and Update's easing is scaled by
		// Time.deltaTime, which stays zero while the scale is zero.
		Time.timeScale = 1;
		PanoramaMonetization.Instance.ShowInterstitial();
		Select.GetComponent<DialogButton>().TouchDown_Click_Event += SelectClickListener;
		Select.GetComponent<DialogButton>().TouchUp_Click_Event += SelectUpClickListener;
		
		Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
		Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;
		
		Forward.GetComponent<DialogButton>().TouchDown_Click_Event += ForwardClickListener;
		Forward.GetComponent<DialogButton>().TouchUp_Click_Event += ForwardUpClickListener;
		
		Backward.GetComponent<DialogButton>().TouchDown_Click_Event += BackwardClickListener;
		Backward.GetComponent<DialogButton>().TouchUp_Click_Event += BackwardUpClickListener;
		
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
	}
	void BackClickListener(GameObject sender){		
		mAudioScript.playButtonClickSound();
	}
	void BackUpClickListener(GameObject sender){	
		
		Application.LoadLevel("MainMenuScene");
	}
	void SelectClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	void SelectUpClickListener(GameObject sender){
		
		Application.LoadLevel("ModeSelection");
	}
	void ForwardClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	void ForwardUpClickListener(GameObject sender){
		
		// Nothing bounds the id here; Update hides Forward at id 4, which is what keeps this
		// button from raising it further.
		StaticVariables.DinoId++;
		
	}
	void BackwardClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	void BackwardUpClickListener(GameObject sender){
		
		// Update hides Backward at id 1, which is what keeps this button from lowering it further.
		StaticVariables.DinoId--;
		
	}
	void Update(){
		// Lerp with t = Time.deltaTime closes a fraction of the remaining gap each frame; at 60
		// fps, t ≈ 0.017, so the camera covers about 1.7% of the distance per frame and slows as
		// it nears the target. Only x differs between ids, and any id outside 1–4 leaves both
		// arrows and the camera as they are.
		if(StaticVariables.DinoId == 1)
		{
			Forward.SetActive(true);
			Backward.SetActive(false);
			GameObject.Find("Main Camera").transform.localPosition = Vector3.Lerp(GameObject.Find("Main Camera").transform.localPosition, new Vector3(188.95f, 2.89f, 428.35f), Time.deltaTime);
		}
		if(StaticVariables.DinoId == 2)
		{
			Forward.SetActive(true);
			Backward.SetActive(true);
			GameObject.Find("Main Camera").transform.localPosition = Vector3.Lerp(GameObject.Find("Main Camera").transform.localPosition, new Vector3(173.94f, 2.89f, 428.35f), Time.deltaTime);		
		}
		if(StaticVariables.DinoId == 3)
		{
			Forward.SetActive(true);
			Backward.SetActive(true);
			GameObject.Find("Main Camera").transform.localPosition = Vector3.Lerp(GameObject.Find("Main Camera").transform.localPosition, new Vector3(160.76f, 2.89f, 428.35f), Time.deltaTime);		
		}
		if(StaticVariables.DinoId == 4)
		{
			Forward.SetActive(false);
			Backward.SetActive(true);
			GameObject.Find("Main Camera").transform.localPosition = Vector3.Lerp(GameObject.Find("Main Camera").transform.localPosition, new Vector3(145.34f, 2.89f, 428.35f), Time.deltaTime);		
		}
	}
}

/*
 * Wires an optional next button so touch down plays a click sound and touch up loads the level
 * selection scene; with no button assigned, only the audio script is cached.
 */
using UnityEngine;

public class GameCompletionClickListeners : MonoBehaviour {

	public GameObject NextButton;
	
	private AudioScript mAudioScript;
	
	void Start(){
		
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		
		if(NextButton != null)
		{
			NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextButtonClickListener;
			NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += NextButtonUpClickListener;
		}
		
	}
	
	void NextButtonClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	void NextButtonUpClickListener(GameObject sender){
		Application.LoadLevel("LevelSelection");
	}

}

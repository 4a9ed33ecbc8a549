/*
 * Handles two buttons: each plays a click sound on touch down; on touch up, main menu clears the
 * shared pause flag and loads the menu scene, while retry reloads the current scene by its index.
 */
using UnityEngine;

public class GameFailerClickListeners : MonoBehaviour {

	public GameObject MainMenuButton;
	public GameObject RetryButton;
	
	private AudioScript mAudioScript;
	
	void Start(){
		
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		
		MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
		MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;

		RetryButton.GetComponent<DialogButton>().TouchDown_Click_Event += RetryButtonClickListener;
		RetryButton.GetComponent<DialogButton>().TouchUp_Click_Event += RetryButtonUpClickListener;
	}
	
	void MainMenuClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	void MainMenuUpClickListener(GameObject sender){
		// The flag is static, so it outlives the scene load and must be cleared before leaving.
		StaticVariables.game_Pause = false;
		Application.LoadLevel("MainMenuScene");
	}

	void RetryButtonClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	void RetryButtonUpClickListener(GameObject sender){
		Application.LoadLevel(Application.loadedLevel);
	}

}

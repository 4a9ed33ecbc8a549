/*
 * Starts two looping 1.5-second iTween animations: growing to 1.5× scale while fading to fully
 * transparent.
 */
using UnityEngine;

public class BlinkingScript : MonoBehaviour {
	
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash( "scale", new Vector3(1.5f, 1.5f, 0), "time", 1.5f, "looptype", iTween.LoopType.loop ));
        iTween.FadeTo(gameObject, iTween.Hash("amount", 0, "time", 1.5f, "looptype", iTween.LoopType.loop));


	}
	
}

/*
 * Spins the object forever about y through iTween while it rises and sinks one unit per second,
 * changing direction each second.
 */
using UnityEngine;

public class ArrowMovement : MonoBehaviour {

	bool MoveUp;
	bool Movedown;

	void Start () {
		iTween.RotateBy(gameObject,iTween.Hash("y", 1, "speed", 10f, "looptype", iTween.LoopType.loop));
		MoveUpWait();
	}

	void Update () {
		if (MoveUp) {
			transform.Translate (Vector3.up * 1 * Time.deltaTime);
		}
		if (Movedown) {
			transform.Translate (Vector3.down * 1 * Time.deltaTime);
		}
	}

	void MoveUpWait()
	{
		MoveUp = true;
		Movedown = false;
		// Each phase schedules the other one second later, so the up-down cycle never ends.
		Invoke ("MoveDownWait", 1);
	}

	void MoveDownWait()
	{
		MoveUp = false;
		Movedown = true;
		Invoke ("MoveUpWait", 1);
	}
}

/*
 * While the player stays inside this trigger, the first child of the AttackPart object is shown. A
 * bite played there halves time scale, counts one more in StaticVariables.DinoCounter and starts
 * WaitForAttack. That coroutine restores time, hides the prompt and the cage's children, and sets
 * StaticVariables.CheckPointNow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CageBehaviour : MonoBehaviour {

    public GameObject AttackButton;

    bool oneCounter = true;

	void Start () {
	
	}

    void OnTriggerStay (Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GameObject.FindWithTag("AttackPart").transform.GetChild(0).gameObject.SetActive(true);
            // oneCounter and the disabled collider keep one cage from counting more than once,
            // even though OnTriggerStay fires every physics step.
            if(GameObject.FindWithTag("Player").GetComponent<Animation>().IsPlaying("bite") && oneCounter)
            {
                print("Come");
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                StaticVariables.DinoCounter++;
                oneCounter = false;
                Time.timeScale = .5f;
                StartCoroutine(WaitForAttack ());
            }
        }  
    }
    void OnTriggerExit (Collider col)
    {
        if (col.gameObject.tag =="Player")
        {
            GameObject.FindWithTag("AttackPart").transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    IEnumerator WaitForAttack ()
    {
        // WaitForSeconds uses scaled time, so at time scale 0.5 the real wait is twice the bite
        // clip's length.
        yield return new WaitForSeconds(GameObject.FindWithTag("Player").GetComponent<Animation>()["bite"].length);        
        Time.timeScale = 1f;
        GameObject.FindWithTag("AttackPart").transform.GetChild(0).gameObject.SetActive(false);
        // Expects at least three children; each of the first three is deactivated.
        for (int i = 0; i < 3; i++)
        {
            this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        this.gameObject.tag = "Untagged";
        StaticVariables.CheckPointNow = true;
    }
}

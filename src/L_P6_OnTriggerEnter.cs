/*
 * Plays L_Anim_p6 on animObject when a collider whose name matches the first literal enters this
 * trigger, and plays a state named null when it leaves; the second name does nothing on entry.
 */
using UnityEngine;

public class L_P6_OnTriggerEnter : MonoBehaviour {

    public GameObject animObject;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
      
        if (col.transform.name == "铁块") {
            animObject.GetComponent<Animator>().Play("L_Anim_p6");
        }

        if (col.transform.name == "木块") {
          
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.transform.name == "铁块")
        {
            animObject.GetComponent<Animator>().Play("null");
        }

    }
}

using UnityEngine;

public class L_test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (triggered==true)
        {
            Debug.Log("sss");
        }



    }

    private bool triggered = false;

    /// <summary>
    /// Any collider sets the flag, after which Update logs every frame.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        triggered = true;
    }
}

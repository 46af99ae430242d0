using UnityEngine;

public class L_C4_WaterDropDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        // The fixed step is per frame, not per second, so fall speed follows frame rate.
        transform.localPosition -= new Vector3(0, 0.001f, 0);

     
	}
}

using UnityEngine;

public class L_C5_UI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void reset_C5() {
		Application.LoadLevel("DistilledWater");
		// Loading a scene does not reset static fields, so they are cleared by hand.
		L_C5_FlowPath.isRedFrie=false;
		L_C5_FlowPath.isWhiteWash =false;
		L_C5_Randge.isMove=false;
		}
}

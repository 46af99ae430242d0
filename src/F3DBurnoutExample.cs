using UnityEngine;

public class F3DBurnoutExample : MonoBehaviour {
	
	MeshRenderer[] turretParts;
	int BurnoutID;
	
	// Use this for initialization
	void Start () {
		BurnoutID = Shader.PropertyToID("_BurnOut");
		turretParts = GetComponentsInChildren<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp clamps Sin/2 to 0..0.5, so _BurnOut runs 0..1 and rests at 0 for half of each
		// cycle.
		for ( int i = 0; i< turretParts.Length; i++)
			turretParts[i].material.SetFloat (BurnoutID, Mathf.Lerp (0f, 2f, Mathf.Sin(Time.time)/2f ));
	}
}

using UnityEngine;

public class L_C6_WaterMove : MonoBehaviour {
    //承接水的物体
    private GameObject plane;
	// Use this for initialization
	void Start () {
                 // The plane is looked up by name only once. Without a "C6_Plane", the drop never
                 // moves.
                 plane=GameObject.Find("C6_Plane");
	}
	
	// Update is called once per frame
	void Update () {
		if(plane!=null){
			 transform.position = Vector3.MoveTowards(transform.position,plane.transform.position, Time.deltaTime*10);
		     }              	
	}
}

/*
 * Once L_C5_Randge.isMove is set, waits one second and then moves the object forward in world
 * space at 2.5 units per second; touching a collider named Plane_c5 destroys it.
 */
using UnityEngine;

public class L_C5_Move : MonoBehaviour {
	//控制运动的时间
	private float timeNumber = 1f;
	private float timeNumber1 = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(L_C5_Randge.isMove) {		               
			timeNumber1-=Time.deltaTime;			
			if(timeNumber1<0) {
			    transform.Translate(Vector3.forward* Time.deltaTime * 2.5f,Space.World); 
				timeNumber1 = 0;
				                
			}
		}		                	
	}
	private void OnTriggerEnter(Collider col) {
		if("Plane_c5".Equals(col.name)) {
			Destroy(this.gameObject);
		}		           
	}
}

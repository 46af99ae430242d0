using UnityEngine;

public class L_DropOfWaterFlow : MonoBehaviour {
    public float speed;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        dropOfWaterFlow();
	}
    private void dropOfWaterFlow()
    {
        // The target is always 0.4 below the current spot, so it is never reached. The drop falls
        // straight down at speed units per second until removed.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x,
        transform.localPosition.y-0.4f,transform.localPosition.z),
        Time.deltaTime * speed);      
    }
}

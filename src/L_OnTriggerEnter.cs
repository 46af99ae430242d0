using UnityEngine;

public class L_OnTriggerEnter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        // Objects are matched by the names set at spawn. The decrement frees a slot so L_Bubble
        // can spawn another bubble.
        if ("bubble".Equals(col.name))
        {
            Destroy(col.gameObject);
            L_Bubble.receivePrebNumber--;
        }

        if ("dropWater".Equals(col.name))
        {
            Destroy(col.gameObject);
        }
    }


}

using UnityEngine;

public class L_C4_Delete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnTriggerEnter(Collider col) {
        // Removes drops spawned by L_C4_MoveWater, which names each clone "waterDrop".
        if ("waterDrop".Equals(col.name))
        {
            Destroy(col.gameObject);
        }
    }
}

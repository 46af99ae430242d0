using UnityEngine;

public class L_C6_Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
                
	}
    /// <summary>
    /// Removes spawned drops by name; the spawner gives each clone the name "C6_Water".
    /// </summary>
    private void OnTriggerEnter(Collider col) {
		if(col.gameObject.name.Equals("C6_Water")){
			Destroy(col.gameObject);                    
	         }
		        
	}
}

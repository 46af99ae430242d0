/*
 * While the burner's all_control flag is on, drops a copy of prebabDropWater at this object's
 * position every few seconds, named "dropWater" so a trigger handler can destroy it.
 */
using UnityEngine;

public class L_DropOfWater : MonoBehaviour {
    public GameObject prebabDropWater;
    private GameObject receiveDropWater;

    public GameObject DropWaterParent;

    private float waterNumber = 4;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (L_AlcoholBurner.all_control)
        {
            waterNumber -= Time.deltaTime;
            if (waterNumber<0)
            {
                dropOfWater();
                // The int overload of Random.Range excludes its maximum, so the next drop waits 2
                // or 3 seconds; the first drop waits 4.
                waterNumber = UnityEngine.Random.Range(2, 4);
            }
          
        }

      
    }

    private void dropOfWater()
    {
        receiveDropWater = Instantiate(prebabDropWater, new Vector3(transform.position.x,
         transform.position.y , transform.position.z), Quaternion.identity);
        receiveDropWater.transform.parent = DropWaterParent.transform;
        receiveDropWater.transform.localScale = prebabDropWater.transform.localScale;
        receiveDropWater.name = "dropWater";
    }

}

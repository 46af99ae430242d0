/*
 * Spawns bubble copies of preb at random offsets around this object while the thermometer's isNum
 * flag is set. A static counter tracks live bubbles and is lowered by L_OnTriggerEnter when a
 * bubble named "bubble" hits its trigger, so spawning refills up to a cap. The cap starts at 1 and
 * is raised to 6 after three seconds.
 */
using UnityEngine;

public class L_Bubble : MonoBehaviour {

    public GameObject preb;
    public GameObject parentObject;
    private GameObject receivePreb;

    public static int receivePrebNumber = 0;

    public float randomNumberMin;
    public float randomNumberMax;

    private float bubbleTime = 3f;
    private int  controlPrebNumber= 1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (L_Thermometer.isNum)
        {
            randomBubble();
        }
        else
        {
            bubbleTime = 3f;
            controlPrebNumber = 1;
        }
    }


    private void randomBubble()
    {
        // Because the test uses <=, the count can reach the cap plus one. A cap of 1 allows 2
        // bubbles and a cap of 6 allows 7.
        if (receivePrebNumber<=controlPrebNumber)
        {
            receivePreb = Instantiate(preb, new Vector3(transform.position.x + Random.Range(randomNumberMin,randomNumberMax),
            transform.position.y + Random.Range(randomNumberMin, randomNumberMax), transform.position.z), Quaternion.identity);
            receivePreb.transform.parent = parentObject.transform;
            receivePreb.transform.localScale = preb.transform.localScale;
            receivePreb.name = "bubble";

            receivePrebNumber++;
        }
       

        if (bubbleTime > 0)
        {
            bubbleTime -= Time.deltaTime;
        }

        if (bubbleTime<0)
        {
            controlPrebNumber = 6;
        }
    }
}

/*
 * While controlWaterDown is set, moves this object through pointList in order at 200 units per
 * second, advancing once within 0.5 units of a point; after the last point it shows waterFlow and
 * schedules hiding it four seconds later.
 */
using UnityEngine;
using System.Collections;

public class L_WaterMove_C2 : MonoBehaviour
{

    public GameObject[] pointList;
    public GameObject waterFlow;
    private int number = 0;

    // Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (L_PlayAnimation.controlWaterDown == true)
	    {
            // An empty pointList goes straight to the waterFlow branch.
            if (number < pointList.Length)
            {
                transform.position = Vector3.MoveTowards(transform.position, pointList[number].transform.position, 200 * Time.deltaTime);
                if (Vector3.Distance(transform.position, pointList[number].transform.position) < 0.5f)
                {
                    number = number + 1;
                }
            }
            else
            {
                waterFlow.SetActive(true);
                StartCoroutine(waitWater(4f));
            }
	    }
    }

    IEnumerator waitWater(float time)
    {
        yield return new WaitForSeconds(time);
        waterFlow.SetActive(false);
    }
}

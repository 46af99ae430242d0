using UnityEngine;
using System;

public class L_AirBubble : MonoBehaviour
{

    public float numberUp ;
    public float numberDown ;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	    airbubble();
	}

    private void airbubble()
    {
        // Random step per frame, scaled by frame time so numberDown and numberUp are units per
        // second.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + UnityEngine.Random.Range(numberDown * Time.deltaTime, numberUp * Time.deltaTime));
    }
}

/*
 * Drives a thermometer once the burner is on. After a three-second delay it requests the "wenduji"
 * animation and slides temperatureObject toward tempPosEnd at temperatureSpeed units per second.
 * When the marker is within 0.01 of the end it sets the static isNum, which the bubble and water
 * scripts use to start; nothing here clears it.
 */
using UnityEngine;

public class L_Thermometer : MonoBehaviour {
    public GameObject temperatureObject;
    public GameObject tempPosEnd;
    public float temperatureSpeed = 1f;
    public GameObject tempAnimator;

    private float number = 4;
    private float tempTime = 3f;
    public static bool isNum = false;
    private bool controlAnim = false;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (L_AlcoholBurner.all_control)
        {
            if (tempTime> 0)
            {
                tempTime -= Time.deltaTime;
            }
            else
            {
                // This runs every frame once the delay has elapsed, so playTempAnimator requests
                // the animation on every frame from then on.
                controlAnim = true;
            }
            if(tempTime<0){
                temperature();
             }
            
        }

        playTempAnimator();
    }

    private void temperature()
    {
        temperatureObject.transform.localPosition = Vector3.MoveTowards(temperatureObject.transform.localPosition, 
            tempPosEnd.transform.localPosition,Time.deltaTime * temperatureSpeed);

        if (Vector3.Distance(temperatureObject.transform.localPosition, tempPosEnd.transform.localPosition)<0.01f)
        {
            isNum = true;
        }
    }

    private void playTempAnimator()
    {
        if (controlAnim)
        {
            tempAnimator.GetComponent<Animator>().Play("wenduji");
            controlAnim = false;
        }
    }
}

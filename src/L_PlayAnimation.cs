/*
 * Waits for L_FireChange to report burnout through controlredPhosphorus, then plays the pinch
 * cock's posphor animation, starts the water stage via controlWaterDown, stops the smoke and shows
 * water_Left.
 */
using UnityEngine;
using System.Collections;

public class L_PlayAnimation : MonoBehaviour
{

    public GameObject pinchCock;

    public static bool isControl_C2_Order = true;

    public static bool controlWaterDown = false;

    public GameObject water_Left;

	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
	    playAnimation();
	}

    public void playAnimation()
    {
        if (isControl_C2_Order==true&&L_FireChange.controlredPhosphorus==true)
        {
            pinchCock.GetComponent<Animator>().Play("posphor");
            controlWaterDown = true;
            L_FireChange.controlSomke = false;
            // Clearing this makes the block run once per burnout; isControl_C2_Order keeps its
            // default of true within this class.
            L_FireChange.controlredPhosphorus = false;
            show();
        }
    }

    IEnumerator waitPlay(float time)
    {
        yield return new WaitForSeconds(time);
        show();
    }

    private void show()
    {
        water_Left.SetActive(true);
    }
}

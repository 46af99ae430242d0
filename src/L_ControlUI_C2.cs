/*
 * Forwards the isControl_C2 request once to L_FireChange.controlFrie, starting the fire stage, and
 * provides a reset that reloads the DistilledWater scene.
 */
using UnityEngine;
using DG.Tweening;

public class L_ControlUI_C2 : MonoBehaviour
{

    public GameObject redPhosphorus;
    public GameObject openPinchCock;

    public static bool isControl_C2 = false;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	    controlUI();
	}

    public void controlUI()
    {
        if (isControl_C2 == true)
        {
            L_FireChange.controlFrie = true;
            isControl_C2 = false;
        }
    }

    public void resetChemisitonTwo()
    {
        Application.LoadLevel("DistilledWater"); 
        // Static flags outlive a scene load, so they are cleared here to leave the reloaded scene
        // idle.
        L_FireChange.controlFrie = false;
        L_FireChange.controlSomke = false;
        L_PlayAnimation.controlWaterDown = false;
        L_FireChange.controlredPhosphorus = false;
    }
}

/*
 * Runs a timed switch–magnet–fan sequence once isControl_P14 is raised, with stages handing over
 * through private flags. The switch-close animation plays for 1.5 s, then magnet absorb for 1.5 s,
 * then the fan speeds up for 5 s, then switch-open plays while the fan slows. Two seconds into the
 * slow-down the magnet close animation starts. Once the fan speed reaches zero, the flags and
 * timers are reset and isControl_P14 is cleared.
 */
using UnityEngine;

public class L_P14_Control : MonoBehaviour
{
    public static bool isControl_P14 = false;
    public GameObject switchObject;
    public GameObject mangetObject;
    public GameObject fanObject;
    private bool isSwitchOpen;
    private bool isMangetOpen;
    private bool isMangetClose;
    private bool isFanOpen;
    private bool isFanClose;
    private bool isRotate;
    private float waitTime1 = 1.5f;
    private float waitTime2 = 1.5f;
    private float waitTime3 = 5;
    private float waitTime4 = 2;
    private float waitTime5 = 1.5f;
    private bool isSwitchClose = true;
    /// <summary>
    /// Fan spin in degrees per frame about y. It rises 2 per second during speed-up, so 1 becomes
    /// about 11 after 5 s, and at the same rate it falls to zero in about 5.5 s.
    /// </summary>
    private float number = 1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isControl_P14)
        {
            if (isSwitchClose)
            {
                switchObject.GetComponent<Animator>().Play("L_P14_SClose");
                L_Hight.isHightClose = true;
                waitTime1 -= Time.deltaTime;
                if (waitTime1 < 0)
                {
                    waitTime1 = 1.5f;
                    isMangetClose = true;
                    isSwitchClose = false;
                }
            }
            if (isMangetClose)
            {
                mangetObject.GetComponent<Animator>().Play("L_P14_Absorb");
                waitTime2 -= Time.deltaTime;
                if (waitTime2 < 0)
                {
                    isFanOpen = true;
                    waitTime2 = 1.5f;
                    isMangetClose = false;
                }
            }
            if (isFanOpen)
            {
                isRotate = true;
                number += 2 * Time.deltaTime;
                waitTime3 -= Time.deltaTime;
                if (waitTime3 < 0)
                {
                    isSwitchOpen = true;
                    waitTime3 = 5;
                    isFanOpen = false;
                }
            }
            // isRotate outlives isFanOpen, which keeps the fan turning through the slow-down until
            // number drops below zero.
            if (isRotate)
            {
                fanObject.transform.Rotate(0, -number, 0);
            }
            if (isSwitchOpen)
            {
                switchObject.GetComponent<Animator>().Play("L_P14_SOpen");
                number -= 2 * Time.deltaTime;
                if (number < 0)
                {
                    number = 0;
                    isRotate = false;
                    isSwitchOpen = false;
                }
                waitTime4 -= Time.deltaTime;
                if (waitTime4 < 0)
                {
                    isMangetOpen = true;
                    waitTime4 = 2;
                }
            }
            if (isMangetOpen)
            {
                mangetObject.GetComponent<Animator>().Play("L_P14_Close");
                // Waits for the fan to stop before resetting, so the run ends about 5.5 s into the
                // slow-down rather than when this stage starts.
                if (number <= 0)
                {

                    L_Hight.isHightOpen = true;
                    isSwitchClose = true;
                    number = 1;
                    waitTime4 = 2;
                    isControl_P14 = false;
                    isMangetOpen = false;
                }
            }
        }
    }
}

/*
 * Plays one Animator run on the static isControl request. playAnim restarts the "null" state and
 * sets isControl_1, and stop1 slows playback to half. stop2 restores full speed and starts a
 * one-second countdown, after which Update puts handObject back on layer 0, plays "null_1" and
 * sets L_Hight.isHightOpen.
 */
using UnityEngine;

public class L_P7_Animation : MonoBehaviour
{
    public static bool isControl=false;
    public GameObject animObject;
    public GameObject handObject;
    private bool isControlHight= false;
    /// <summary>
    /// Countdown in seconds, reset to 1 after it fires so a later run waits as long.
    /// </summary>
    private float number=1;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        playAnim();
        if (isControlHight)
        {
            number -= Time.deltaTime;
            if (number < 0)
            {
                handObject.layer = 0;
                L_Hight.isHightOpen = true;
                animObject.GetComponent<Animator>().Play("null_1");
                isControlHight = false;
                number = 1;
            }
        }
    }
    private void playAnim()
    {
        if(isControl)
        {
            L_Hight.isHightClose = true;
            animObject.GetComponent<Animator>().Play("null");
            animObject.GetComponent<Animator>().SetBool("isControl_1", true);
            isControl = false;
        }
    }
    private void stop1()
    {
        // Acts only while no new request is pending.
        if(!isControl)
        {
            animObject.GetComponent<Animator>().speed = 0.5f;
        }
    }
    private void stop2()
    {
        if (!isControl)
        {
            animObject.GetComponent<Animator>().speed = 1f;
            isControlHight = true;
        }
    }
    private void hand()
    {
        handObject.layer = 5;
    }
}

/*
 * Steps an Animator and two arrays of line objects through five 4-second stages, A to E, once the
 * static isControlA is raised. Each stage plays its own clip every frame, shows only the line pair
 * whose index matches the stage (0 to 4), and hides the rest. After 4 s it sets the Animator
 * integer numberControl to the next stage number and raises the next stage's flag. Stage E sets
 * numberControl to 5 and L_Hight.isHightOpen but raises nothing, so a full run takes about 20 s
 * and ends there.
 */
using UnityEngine;

public class L_P8_Control : MonoBehaviour
{
    public static bool isControlA = false;
    private bool isControlB;
    private bool isControlC;
    private bool isControlD;
    private bool isControlE;


    public GameObject pointerObject;
    private Quaternion oldRotation;


    public GameObject animOnject;

    /// <summary>
    /// Shared countdown for whichever stage is active, reset to 4 at each hand-over.
    /// </summary>
    private float numberA = 4;
    /// <summary>
    /// Index of the line pair to show; each stage assigns it before its loop reads it.
    /// </summary>
    private int number = -1;
    public GameObject[] linRight;
    public GameObject[] linLeft;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        line();
    }
    private void line()
    {

        if (isControlA)
        {
            L_Hight.isHightClose = true;
            animOnject.GetComponent<Animator>().Play("L_P8_AnimA");
            number = 0;
            // linLeft is indexed with linRight's length, so it needs at least as many elements. If
            // linRight is no longer than the stage index, every line is hidden; in stage C with
            // five lines, index 2 is shown and 0, 1, 3 and 4 are hidden.
            for (int i = 0; i < linRight.Length; i++)
            {
                if (number == i)
                {
                    linRight[i].SetActive(true);
                    linLeft[i].SetActive(true);
                }
                else
                {
                    linRight[i].SetActive(false);
                    linLeft[i].SetActive(false);
                }
            }
            numberA -= Time.deltaTime;
            if (numberA < 0)
            {
                // Stages are checked in order in one Update, so the next stage's block runs in
                // this same frame and already counts down from the fresh 4.
                isControlB = true;
                animOnject.GetComponent<Animator>().SetInteger("numberControl", 1);
                isControlA = false;
                numberA = 4;
            }
        }
        if (isControlB)
        {
            animOnject.GetComponent<Animator>().Play("L_P8_AnimB");
            number = 1;
            for (int i = 0; i < linRight.Length; i++)
            {
                if (number == i)
                {
                    linRight[i].SetActive(true);
                    linLeft[i].SetActive(true);
                }
                else
                {
                    linRight[i].SetActive(false);
                    linLeft[i].SetActive(false);
                }
            }
            numberA -= Time.deltaTime;
            if (numberA < 0)
            {
                isControlC = true;
                animOnject.GetComponent<Animator>().SetInteger("numberControl", 2);
                isControlB = false;
                numberA = 4;
            }
        }
        if (isControlC)
        {
            animOnject.GetComponent<Animator>().Play("L_P8_AnimC");
            number = 2;
            for (int i = 0; i < linRight.Length; i++)
            {
                if (number == i)
                {
                    linRight[i].SetActive(true);
                    linLeft[i].SetActive(true);
                }
                else
                {
                    linRight[i].SetActive(false);
                    linLeft[i].SetActive(false);
                }

            }
            numberA -= Time.deltaTime;
            if (numberA < 0)
            {
                isControlD = true;
                animOnject.GetComponent<Animator>().SetInteger("numberControl", 3);
                isControlC = false;
                numberA = 4;
            }
        }
        if (isControlD)
        {
            animOnject.GetComponent<Animator>().Play("L_P8_AnimD");
            number = 3;
            for (int i = 0; i < linRight.Length; i++)
            {
                if (number == i)
                {
                    linRight[i].SetActive(true);
                    linLeft[i].SetActive(true);
                }
                else
                {
                    linRight[i].SetActive(false);
                    linLeft[i].SetActive(false);
                }

            }
            numberA -= Time.deltaTime;
            if (numberA < 0)
            {
                isControlE = true;
                animOnject.GetComponent<Animator>().SetInteger("numberControl", 4);
                isControlD = false;
                numberA = 4;
            }
        }
        if (isControlE)
        {
            animOnject.GetComponent<Animator>().Play("L_P8_AnimE");
            number = 4;
            for (int i = 0; i < linRight.Length; i++)
            {
                if (number == i)
                {
                    linRight[i].SetActive(true);
                    linLeft[i].SetActive(true);
                }
                else
                {
                    linRight[i].SetActive(false);
                    linLeft[i].SetActive(false);
                }

            }
            numberA -= Time.deltaTime;
            if (numberA < 0)
            {
                // No further flag is set, so the sequence stops until isControlA is raised again.
                isControlE = false;
                animOnject.GetComponent<Animator>().SetInteger("numberControl", 5);
                numberA = 4;
                L_Hight.isHightOpen = true;
            }
        }
    }
}

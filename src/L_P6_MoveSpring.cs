/*
 * Animates an iron piece and a spring through a timed sequence started by the static
 * isControlDown. moveDown slides the iron to ironEndObject, shows scaleObject1 and waterObject1
 * for 3 s, and hands over to springMove. springMove walks the spring through springEndMove1, 2 and
 * 3, then slides the iron to ironEndObject2 and shows the second scale and water objects for 3 s.
 * It then returns the spring to its start and raises L_P6_MoveSpringBlock.isControlCleck. Update
 * calls both methods each frame, and each stage starts the next by setting its flag.
 */
using UnityEngine;

public class L_P6_MoveSpring : MonoBehaviour
{
    public GameObject ironEndObject;
    public GameObject ironEndObject2;
    public GameObject ironObject;

    public GameObject scaleObject1;
    public GameObject scaleObject2;
    public GameObject waterObject1;
    public GameObject waterObject2;

    /// <summary>
    /// Captured in Start so the spring can be snapped back to the same place when a run ends.
    /// </summary>
    private Vector3 oldSpringPosition = Vector3.zero;

    private bool isHight=true;

    private bool isControlMove = false;
    public GameObject springObject;
    public GameObject springEndMove1;
    public GameObject springEndMove2;
    public GameObject springEndMove3;
    public static bool isControlDown = false;
    private bool isControlSpring = false;
    private bool isControlSringDown = false;
    private bool isControlSringUp = false;
    private float waitNumber1 = 3;
    private float waitNumber2 = 3;
    // Use this for initialization
    void Start()
    {
        oldSpringPosition = springObject.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        moveDown();
        springMove();
    }
    private void moveDown()
    {
        if (isControlDown)
        {
            L_Hight.isHightClose = true;
            // Local positions are compared, so the iron and its end marker should share a parent.
            // At 0.02 units per second, a 0.01 gap takes 0.5 s.
            ironObject.transform.localPosition = Vector3.MoveTowards(ironObject.transform.localPosition, ironEndObject.transform.localPosition, 0.02f * Time.deltaTime);
            if (Vector3.Distance(ironObject.transform.localPosition, ironEndObject.transform.localPosition) < 0.001f)
            {
                // The 3 s countdown runs only while the iron is within 0.001 of the end, and the
                // scale and water objects are switched on every frame of that wait.
                waitNumber1 -= Time.deltaTime;
                scaleObject1.SetActive(true);
                waterObject1.SetActive(true);
                if (waitNumber1 < 0)
                {
                    scaleObject1.SetActive(false);
                    waterObject1.SetActive(false);
                    isControlMove = true;
                    isControlDown = false;
                    waitNumber1 = 3;
                }
            }
        }
    }
    private void springMove()
    {
        if (isControlMove)
        {
            springObject.transform.localPosition = Vector3.MoveTowards(springObject.transform.localPosition, springEndMove1.transform.localPosition, 0.1f * Time.deltaTime);
            // Spring arrivals use a 0.01 threshold rather than the iron's 0.001; at 0.1 units per
            // second, the spring's step is five times the iron's.
            if (Vector3.Distance(springObject.transform.localPosition, springEndMove1.transform.localPosition) < 0.01f)
            {
                isControlSpring = true;
                isControlMove = false;
            }
        }
        if (isControlSpring)
        {
            isControlMove = false;
            springObject.transform.localPosition = Vector3.MoveTowards(springObject.transform.localPosition, springEndMove2.transform.localPosition, 0.1f * Time.deltaTime);
            if (Vector3.Distance(springObject.transform.localPosition, springEndMove2.transform.localPosition) < 0.01f)
            {
                isControlSpring = false;
                isControlSringDown = true;
            }
        }
        if (isControlSringDown)
        {
            springObject.transform.localPosition = Vector3.MoveTowards(springObject.transform.localPosition, springEndMove3.transform.localPosition, 0.1f * Time.deltaTime);
            if (Vector3.Distance(springObject.transform.localPosition, springEndMove3.transform.localPosition) < 0.01f)
            {
                isControlSringDown = false;
                isControlSringUp = true;
            }
        }
        if (isControlSringUp)
        {
            ironObject.transform.localPosition = Vector3.MoveTowards(ironObject.transform.localPosition, ironEndObject2.transform.localPosition, 0.02f * Time.deltaTime);
            if (Vector3.Distance(ironObject.transform.localPosition, ironEndObject2.transform.localPosition) < 0.001f)
            {
                scaleObject2.SetActive(true);
                waterObject2.SetActive(true);
                waitNumber2 -= Time.deltaTime;
                if (waitNumber2 < 0)
                {
                    scaleObject2.SetActive(false);
                    waterObject2.SetActive(false);
                    isControlSringUp = false;
                    waitNumber2 = 3;
                    // Only the spring is snapped back; the iron stays at ironEndObject2.
                    springObject.transform.localPosition = oldSpringPosition;
                    L_P6_MoveSpringBlock.isControlCleck = true;
                }
            }
        }
    }
}

/*
 * Runs a switch-and-slider sequence on the static isSwitch request. The switch animation plays for
 * 2 s, then the slider moves at 15 units per second toward scribingOtherPos1, back to
 * scribingOtherPos, and so on. numb, the slider's signed x distance from its current target,
 * drives both meter needles and the light. After the second arrival at scribingOtherPos, the
 * switch closes, the state resets and L_Hight.isHightOpen is set.
 */
using UnityEngine;

public class L_P9_PointerRotate : MonoBehaviour
{
    public GameObject pointerObjectV;
    public GameObject pointerObjectA;
    public GameObject scribingObject;
    public static bool isSwitch = false;
    public GameObject lightObject;
    public GameObject switchObject;
    public GameObject scribingOtherPos;
    public GameObject scribingOtherPos1;
    private bool isLight = true;
    private bool isPointerV = true;
    private bool isPointerA = true;
    private bool isAnim = true;
    private bool isScribing;
    private bool isScribing1;
    private float numb;
    private float numbA;
    private float lightNumber;
    private int number;

    private float waitScribing=2;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isSwitch)
        {
            if (isAnim)
            {
                L_Hight.isHightClose = true;
                switchObject.GetComponent<Animator>().Play("L_P9_Switch");
                waitScribing -= Time.deltaTime;
                if (waitScribing < 0)
                {
                    isScribing1 = true;
                    waitScribing = 2;
                    isAnim = false;
                }
            }
            if (isPointerV)
            {
                // Rotation is per frame, without deltaTime. With numb at 10, this needle turns
                // −0.2° and the A needle about −0.18° each frame, and both stop as the slider
                // reaches a target and numb nears 0.
                pointerObjectV.transform.Rotate(0, 0, -numb / 50, Space.Self);
            }
            if (isPointerA)
            {
                pointerObjectA.transform.Rotate(0, 0, -numb / 55, Space.Self);

            }
            if (isLight)
            {
                // lightNumber accumulates −numb/15 per second and is not reset when the run ends,
                // so the next run starts from the last intensity.
                lightNumber += -numb / 15 * Time.deltaTime;
                lightObject.GetComponent<Light>().intensity = lightNumber;
            }
            if (isScribing)
            {
                scribingObject.transform.position = Vector3.MoveTowards(scribingObject.transform.position, scribingOtherPos.transform.position, 15 * Time.deltaTime);
                // numb is positive when the target lies at larger x, so the direction of travel
                // sets which way the needles turn.
                numb = scribingOtherPos.transform.position.x - scribingObject.transform.position.x;
                if (Vector3.Distance(scribingObject.transform.position, scribingOtherPos.transform.position) < 0.1f)
                {
                    // Counts arrivals at scribingOtherPos only; two of them end the run.
                    number++;
                    isScribing = false;
                    isScribing1 = true;
                }
            }
            if (isScribing1)
            {
                scribingObject.transform.position = Vector3.MoveTowards(scribingObject.transform.position, scribingOtherPos1.transform.position, 15 * Time.deltaTime);
                numb = scribingOtherPos1.transform.position.x - scribingObject.transform.position.x;
                if (Vector3.Distance(scribingObject.transform.position, scribingOtherPos1.transform.position) < 0.1f)
                {
                    isScribing = true;
                    isScribing1 = false;
                }
            }
            if (number >= 2)
            {

                switchObject.GetComponent<Animator>().Play("L_P9_Close");
                isSwitch = false;
                isScribing1 = false;
                isScribing = false;
                isAnim = true;
                number = 0;
                numb = 0;
                L_Hight.isHightOpen = true;
            }
        }
    }
}

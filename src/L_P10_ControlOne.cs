/*
 * Runs a timed demonstration as a chain of boolean phase flags, where each phase clears its own
 * flag and sets the next. While L_P10_isControlAll or isAll is true, Update plays a closing
 * animation and slides two thermometers and their labels to a first set of targets. It then plays
 * an opening animation, slides them to a second set of targets and swaps the layers of the two
 * models. After a 2.5 s pause, experiment shuttles scribingObject back and forth while a pointer
 * and experObject move in proportion to its remaining distance. Two round trips end the run, undo
 * the layer swap and clear the static flag.
 */
using UnityEngine;

public class L_P10_ControlOne : MonoBehaviour {

    /// <summary>
    /// This flag is shared by every instance, and the only place here that clears it is the end of
    /// experiment.
    /// </summary>
    public static bool L_P10_isControlAll = false;

    //关闭动画
    private bool isAnim = true;
    //是否播放动画
    private bool isAnim1 = false;
    //控制动画物体
    public GameObject animObject;

    //温度计1物体
    public GameObject thermometerObj1;
    //移动方向1
    public GameObject thermometerObj1_Pos1;
    //移动方向2
    public GameObject thermometerObj1_Pos2;
    //温度计2物体
    public GameObject thermometerObj2;
    //移动方向1
    public GameObject thermometerObj2_Pos1;
    //移动方向2
    public GameObject thermometerObj2_Pos2;
    //文字描述1
    public GameObject textWen1;
    public GameObject textWen2;

    public GameObject textPonit1;
    public GameObject textPonit2;
    public GameObject textPonit1_1;
    public GameObject textPonit2_1;

    //模型操作
    public GameObject P10_Model_1;
    public GameObject P10_Model_2;
    //设置物体
    public GameObject wenduji1;
    public GameObject point1;
    public GameObject point1_1;
    //等待
    private float waitAnim = 2;
    /// <summary>
    /// Counts down the 2 s of the opening animation between the two thermometer legs.
    /// </summary>
    private float waitAnim1 = 2;
    private float waitAnim2 = 2;
    //等待
    private float num = 2.5f;
    //控制温度计
    private bool isThermometer = false;
    private bool isThermometer1 = false;
    private bool isCon = false;
    //是否总控制
    public bool isAll = false;
    //控制开始检验
    private bool isExper = false;

    //记录值
    private float number = 0;

    /// <summary>
    /// 控制打点
    /// </summary>
    private bool isScribing1=false;
    private bool isScribing2=false;
    //动画物体
    public GameObject animObject2;

    public GameObject scribingObject;
    public GameObject scribingObject_Pos1;
    public GameObject scribingObject_Pos2;
    //记录次数
    private int number1=0;
    //控制打点
    private bool isControlScribing = false;
    //指针角度
    public GameObject pointerObjectA;

    public GameObject experObject;
    //指针是否旋转
    private bool isPointerA = true;

    //停留时长
    private float waitNumber=4;
    //停留时长
    private float waitNumber1 = 2;
    // Use this for initialization

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // isAll lets one instance run without the shared static flag; it gates only the four
        // movement phases, and the pause and experiment below run either way.
        if (L_P10_isControlAll == true || isAll==true ) {
            if (isAnim == true) {
                animObject.GetComponent<Animator>().Play("L_P10_Close");
                waitAnim -= Time.deltaTime;
                // The strict < 0 ends the phase on the first frame after the full 2 s has elapsed.
                if (waitAnim < 0) {
                    
                    L_Hight.isHightClose = true;
                    waitAnim = 2;
                    isThermometer = true;
                    isAnim = false;
                }
            }
            //控制温度计移动
            if (isThermometer == true) {
                // Speeds are local units per second and differ per object, so they do not arrive
                // together: at 0.04 versus 0.01 u/s, thermometer 1 covers four times the distance
                // of thermometer 2 in the same time.
                thermometerObj1.transform.localPosition = Vector3.MoveTowards(thermometerObj1.transform.localPosition, thermometerObj1_Pos1.transform.localPosition, 0.04f * Time.deltaTime);
                thermometerObj2.transform.localPosition = Vector3.MoveTowards(thermometerObj2.transform.localPosition, thermometerObj2_Pos1.transform.localPosition, 0.01f * Time.deltaTime);
                //控制文字描述
                textWen1.transform.localPosition = Vector3.MoveTowards(textWen1.transform.localPosition, textPonit1.transform.localPosition, 0.12f * Time.deltaTime);
                textWen2.transform.localPosition = Vector3.MoveTowards(textWen2.transform.localPosition, textPonit2.transform.localPosition, 0.03f * Time.deltaTime);
                // Only thermometer 1 decides when this leg ends; thermometer 2 and both labels
                // stop wherever they are at that moment.
                if (Vector3.Distance(thermometerObj1.transform.localPosition, thermometerObj1_Pos1.transform.localPosition) < 0.01f) {
                    isAnim1 = true;
                    isThermometer = false;
                }
            }

            //控制动画
            if (isAnim1 == true)
            {
                animObject.GetComponent<Animator>().Play("L_P10_Open");
                waitAnim1 -= Time.deltaTime;
                if (waitAnim1 < 0) {
                    waitAnim1 = 2;
                    isAnim1 = false;
                    isThermometer1 = true;
                }
            }
            if (isThermometer1 == true) {
                thermometerObj1.transform.localPosition = Vector3.MoveTowards(thermometerObj1.transform.localPosition, thermometerObj1_Pos2.transform.localPosition, 0.01f * Time.deltaTime);
                thermometerObj2.transform.localPosition = Vector3.MoveTowards(thermometerObj2.transform.localPosition, thermometerObj2_Pos2.transform.localPosition, 0.01f * Time.deltaTime);
                //控制文字描述
                textWen1.transform.localPosition = Vector3.MoveTowards(textWen1.transform.localPosition,textPonit1_1.transform.localPosition,0.12f*Time.deltaTime);
                textWen2.transform.localPosition = Vector3.MoveTowards(textWen2.transform.localPosition, textPonit2_1.transform.localPosition, 0.03f * Time.deltaTime);
                // The tolerance here is 0.001, ten times tighter than the first leg; MoveTowards
                // lands exactly on the target, so it is still met.
                if (Vector3.Distance(thermometerObj1.transform.localPosition,thermometerObj1_Pos2.transform.localPosition)<0.001f) {
                    // The layers are swapped before the 2.5 s pause, so the model change is
                    // visible during the pause.
                    swapModelLayers();
                    isThermometer1 = false;
                    isCon = true;
                }
            }
        }
        if (isCon == true) {
            num -= Time.deltaTime;
            if (num < 0) {
                isExper = true;
                num = 2.5f;
                isCon = false;
            }
        }


        experiment();
    }
    /// <summary>
    /// 实验
    /// </summary>
    private void experiment() {

        // Plays the second animator's closing state for 4 s (waitNumber), then arms the shuttle
        // with its first leg heading to Pos1.
        if (isExper == true) {
            animObject2.GetComponent<Animator>().Play("L_P10_Close1");
            waitNumber -= Time.deltaTime;
            if (waitNumber < 0) {
                isExper = false;
                isControlScribing = true;
                isScribing1 = true;
                waitNumber = 4;
                isPointerA = true;
            }
        }

        // Both flags are required, so clearing isControlScribing at the end stops either leg at
        // once; wenduji1 moves alongside, but only scribingObject's arrival switches legs.
        if (isScribing1 == true && isControlScribing == true) {
            wenduji1.transform.localPosition= Vector3.MoveTowards(wenduji1.transform.localPosition,point1.transform.localPosition,0.24f*Time.deltaTime);
            scribingObject.transform.localPosition = Vector3.MoveTowards(scribingObject.transform.localPosition, scribingObject_Pos1.transform.localPosition, 0.08f * Time.deltaTime);
            // Example: a target x of 0.30 and a current x of 0.25 give number 0.05, which turns
            // the pointer 0.25° and moves experObject 0.15 along its local y that frame.
            number= scribingObject_Pos1.transform.localPosition.x - scribingObject.transform.localPosition.x;
            if (Vector3.Distance(scribingObject.transform.localPosition, scribingObject_Pos1.transform.localPosition) < 0.01f) {
                isScribing1 = false;
                isScribing2 = true;
            }
        }

        if (isScribing2 == true && isControlScribing == true) {
            wenduji1.transform.localPosition = Vector3.MoveTowards(wenduji1.transform.localPosition, point1_1.transform.localPosition, 0.24f * Time.deltaTime);
            scribingObject.transform.localPosition = Vector3.MoveTowards(scribingObject.transform.localPosition, scribingObject_Pos2.transform.localPosition, 0.08f * Time.deltaTime);
            number = scribingObject_Pos2.transform.localPosition.x - scribingObject.transform.localPosition.x;
            if (Vector3.Distance(scribingObject.transform.localPosition, scribingObject_Pos2.transform.localPosition) < 0.01f) {
                // A round trip counts only on arrival at Pos2, so two trips take four leg
                // arrivals.
                number1++;
                isScribing2 = false;
                isScribing1 = true;
            }
        }

        if (isPointerA == true) {
            // This is applied per frame without Time.deltaTime, so the total turn depends on how
            // many frames the legs take, and its sign follows the direction of travel along x.
            pointerObjectA.transform.Rotate(0, 0, number * 5, Space.Self);
            experObject.transform.Translate(0,number*3,0,Space.Self);
        }

        // Runs every frame until waitNumber1 expires. The stop flags are reasserted each time and
        // the open animation is replayed for 2 s.
        if (number1 >= 2) {
            isControlScribing = false;
            isScribing1 = false;
            isScribing2 = false;
            isPointerA = false;
            animObject2.GetComponent<Animator>().Play("L_P10_Open1");
            waitNumber1 -= Time.deltaTime;
            if (waitNumber1 < 0) {
                // Resets the counters and flags for another run; isAll is not cleared here, so
                // while it stays true the sequence restarts from the closing animation on the next
                // frame.
                L_P10_isControlAll = false;
                swapModelLayersBack();
                L_Hight.isHightOpen = true;
                isAnim = true;
                number1 = 0;
                number = 0;
                waitNumber1 = 2;
            }
        }
    }

    /// <summary>
    /// Puts P10_Model_1, its children and its grandchildren on layer 5 and P10_Model_2's on layer
    /// 0; deeper descendants keep their layers.
    /// </summary>
    private void swapModelLayers() {
        P10_Model_1.layer = 5;
        foreach (Transform child in P10_Model_1.transform)
        {
            child.gameObject.layer = 5;

            if (child.childCount != 0)
            {
                foreach (Transform grandchild in child)
                {
                    grandchild.gameObject.layer = 5;
                }
            }
        }
        P10_Model_2.layer = 0;
        foreach (Transform child in P10_Model_2.transform)
        {
            child.gameObject.layer = 0;
            if (child.childCount != 0)
            {
                foreach (Transform grandchild in child)
                {
                    grandchild.gameObject.layer = 0;
                }
            }
        }
    }

    /// <summary>
    /// Reverse of swapModelLayers with the same two-level depth limit.
    /// </summary>
    private void swapModelLayersBack() {
        P10_Model_1.layer = 0;
        foreach (Transform child in P10_Model_1.transform)
        {
            child.gameObject.layer = 0;

            if (child.childCount != 0)
            {
                foreach (Transform grandchild in child)
                {
                    grandchild.gameObject.layer = 0;
                }
            }
        }
        P10_Model_2.layer = 5;
        foreach (Transform child in P10_Model_2.transform)
        {
            child.gameObject.layer = 5;
            if (child.childCount != 0)
            {
                foreach (Transform grandchild in child)
                {
                    grandchild.gameObject.layer = 5;
                }
            }
        }
    }
}

/*
 * Plays a timed block-and-spring sequence once the static isControlCleck is set. cleckObject
 * slides to cleckPosition1, two effect objects show for 2 s, then blockObject moves through
 * springMove1, 2 and 3 in turn. cleckObject then slides to cleckPosition2 and a second pair of
 * effects shows for 2 s. Finally the block snaps back to the position recorded in Start,
 * ringObject's CompoundObjectController and Highlighter are enabled, and L_Hight.isHightOpen is
 * set. Each phase is a flag cleared by its own end, which sets the next.
 */
using UnityEngine;

public class L_P6_MoveSpringBlock : MonoBehaviour {

    /// <summary>
    /// 方块物体
    /// </summary>
    public GameObject blockObject;

    /// <summary>
    /// 控制物体
    /// </summary>
    public GameObject cleckObject;
    //记录位置
    private Vector3 oldBlockPosition = Vector3.zero;
    /// <summary>
    /// 物体移动方向
    /// </summary>
    public GameObject cleckPosition1;
    public GameObject cleckPosition2;
    /// <summary>
    /// Set from outside to start the sequence; blockMove clears it once the first effect pause
    /// ends.
    /// </summary>
    public static bool isControlCleck = false;
    private bool isControlCleck2 = false;

    private bool isControlSpring_b1 = false;
    private bool isControlSpring_b2 = false;
    private bool isControlSpring_b3 = false;

    public GameObject springMove1;
    public GameObject springMove2;
    public GameObject springMove3;

    //停留时长
    private float waitNumber1= 2;
    private float waitNumber2 = 2;

    public GameObject scaleObject_b1;
    public GameObject scaleObject_b2;
    public GameObject waterObject_b1;
    public GameObject waterObject_b2;

    public GameObject ringObject;

	// Use this for initialization
	void Start () {
        // Records the block's starting local position so the last step can put it back after the
        // three moves.
        oldBlockPosition = blockObject.transform.localPosition;
    }
	
	// Update is called once per frame
	void Update () {
        blockMove();
    }

    /// <summary>
    /// 方块移动
    /// </summary>
    private void blockMove() {
        if (isControlCleck == true) {
            // At 0.01 u/s a gap of 0.05 takes 5 s; the 0.001 tolerance is still met because
            // MoveTowards lands exactly on the target.
            cleckObject.transform.localPosition = Vector3.MoveTowards(cleckObject.transform.localPosition,cleckPosition1.transform.localPosition,0.01f*Time.deltaTime);
            if (Vector3.Distance(cleckObject.transform.localPosition,cleckPosition1.transform.localPosition)<0.001f) {
                // The timer runs only after arrival, and the effects are re-enabled on every frame
                // of the 2 s pause.
                waitNumber1 -= Time.deltaTime;
                //显示特效
                scaleObject_b1.SetActive(true);
                waterObject_b1.SetActive(true);
             

                if (waitNumber1 < 0)
                {
                    //关闭特效
                    scaleObject_b1.SetActive(false);
                    waterObject_b1.SetActive(false);

                    isControlCleck = false;
                    isControlSpring_b1 = true;
                    waitNumber1 = 2;
                }
            }
        }

        //第一次碰撞
        if (isControlSpring_b1==true) {
            blockObject.transform.localPosition = Vector3.MoveTowards(blockObject.transform.localPosition,springMove1.transform.localPosition,0.1f*Time.deltaTime);
            if (Vector3.Distance(blockObject.transform.localPosition,springMove1.transform.localPosition)<0.01f) {
                isControlSpring_b1 = false;
                isControlSpring_b2 = true;
            }
        }
        //第二次碰撞
        if (isControlSpring_b2==true) {
            blockObject.transform.localPosition = Vector3.MoveTowards(blockObject.transform.localPosition,springMove2.transform.localPosition,0.1f*Time.deltaTime);
            if (Vector3.Distance(blockObject.transform.localPosition,springMove2.transform.localPosition)<0.01f) {
                isControlSpring_b2 = false;
                isControlSpring_b3 = true;
            }
        }
        //第三次碰撞
        if (isControlSpring_b3==true) {
            blockObject.transform.localPosition = Vector3.MoveTowards(blockObject.transform.localPosition,springMove3.transform.localPosition,0.1f*Time.deltaTime);
            if (Vector3.Distance(blockObject.transform.localPosition,springMove3.transform.localPosition)<0.01f) {
                isControlSpring_b3 = false;
                isControlCleck2 = true;
            }
        }



        if (isControlCleck2==true) {
            cleckObject.transform.localPosition = Vector3.MoveTowards(cleckObject.transform.localPosition,cleckPosition2.transform.localPosition,0.01f*Time.deltaTime);
            if (Vector3.Distance(cleckObject.transform.localPosition,cleckPosition2.transform.localPosition)<0.001f) {
                waitNumber2 -= Time.deltaTime;
                //显示特效
                scaleObject_b2.SetActive(true);
                waterObject_b2.SetActive(true);
                if (waitNumber2 < 0) {
                    //关闭特效
                    scaleObject_b2.SetActive(false);
                    waterObject_b2.SetActive(false);
                    isControlCleck2 = false;
                    waitNumber2 = 2;
                    // Only the block is restored; cleckObject stays at cleckPosition2, so a later
                    // run moves it from there toward cleckPosition1.
                    blockObject.transform.localPosition = oldBlockPosition;
                    //可以控制
                    ringObject.GetComponent<CompoundObjectController>().enabled = true;
                    ringObject.GetComponent<HighlightingSystem.Highlighter>().enabled = true;
                    L_Hight.isHightOpen = true;
                }
            }
        }
    }
}

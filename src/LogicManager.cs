/*
 * Runs a one-shot scripted sequence each frame once the static isControl_C3 flag is raised. Update
 * calls AnimControl, InstantiateBubbles and OnBottleCap in that order. AnimControl starts the
 * animator and lowers two transforms to fixed heights, spawning a smoke effect at each.
 * InstantiateBubbles spawns prefab instances under those transforms and raises them. Five seconds
 * after the first effect, OnBottleCap tips both bottles, sets the UIManager flags that stop
 * spawning, and destroys the effects and listed instances. The steps share private flags and
 * UIManager.instance's lists and flags, so UIManager.Awake must have set instance first.
 */
using DG.Tweening;
using UnityEngine;

public class LogicManager : MonoBehaviour
{
    public Animator anim;
    public Transform faterObj1;
    public Transform faterObj2;
    public Transform effObjPos1;
    public Transform effObjPos2;
    public GameObject prefabObj;//Prefabs对象
    private bool animloop;//动画
    private Vector3 leftTarget;
    private Vector3 rightTarget;
    private float leftNumberTime;
    private float rightNumberTime;
    public GameObject image3;
    public GameObject huo1;
    public GameObject huo2;
    public GameObject eyeFlareLeft;
    public GameObject eyeLeft;
    public GameObject eyeFlareRight;
    public GameObject eyeRight;
    private GameObject obj;
    private GameObject leftBubble;
    private GameObject rightBubble;
    public GameObject match;
    public Transform bottle1;
    public Transform bottle2;
    /// <summary>
    /// Only read while animloop is false, and reset right after it is consumed, so raising it again
    /// later has no effect.
    /// </summary>
    public static bool isControl_C3 = false;
    private bool des1;
    private bool des2;
    public float destroyObj1 = 0.1f;
    private GameObject leftEffect;
    private GameObject rightEffect;
    private bool effLoop;
    private bool effLoop2;
    private float timer;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        AnimControl();//必要动画的控制
        InstantiateBubbles();//气泡的生成与销毁
        OnBottleCap();//开启瓶盖
    }
    private void AnimControl()
    {
        if (isControl_C3 == true && animloop == false)
        {
            anim.SetBool("waterAnim", true);
            animloop = true;
            isControl_C3 = false;
        }
        // Once effLoop is set, this whole block stops running, so neither transform moves any
        // further from that frame on.
        if (animloop == true && effLoop == false)
        {
            //期初位置矫正，C3为true时让其按照这个轨迹移动
            faterObj1.localPosition -= new Vector3(0, 0.028f, 0);
            faterObj2.localPosition -= new Vector3(0, 0.018f, 0);
            //瓶子移动到指定位置后设置真实y值，记录初始化变换，赋值特效对象实例化
            if (faterObj1.localPosition.y <= 5.66f)
            {
                // Clamps away any overshoot from the 0.028 step, for example 5.67 becomes 5.642
                // and is then set to 5.66.
                faterObj1.localPosition = new Vector3(faterObj1.localPosition.x, 5.66f, faterObj1.localPosition.z);
                leftEffect = Instantiate(Resources.Load("WFX_SmokeGrenade AlphaBlend Gray"), effObjPos1.position, Quaternion.identity) as GameObject;
                leftEffect.transform.localRotation = Quaternion.Euler(33, image3.transform.localEulerAngles.y, image3.transform.localEulerAngles.z);//特效的旋转,参照图片的transform
                effLoop = true;
            }
            //经过特效对象实例化，瓶子再次以不同的速度运动。
            if (faterObj2.localPosition.y <= 9.58f && effLoop2 == false)
            {
                faterObj2.localPosition = new Vector3(faterObj2.localPosition.x, 9.58f, faterObj2.localPosition.z);
                rightEffect = Instantiate(Resources.Load("WFX_SmokeGrenade AlphaBlend Gray"), effObjPos2.position, Quaternion.identity) as GameObject;
                rightEffect.transform.Rotate(33, image3.transform.localEulerAngles.y, image3.transform.localEulerAngles.z, Space.Self);
                rightEffect.transform.localScale = new Vector3(10, 20, 10);
                effLoop2 = true;
            }
        }
    }


    private void InstantiateBubbles()
    {
            //计数器，控制第一个solt的实例化
            if (animloop == true)
            {
                // Both timers start only after the animator is triggered.
                leftNumberTime += Time.deltaTime;
                rightNumberTime += Time.deltaTime;
            }
            //第一瓶子运动一会进行实例化气泡
            if (leftNumberTime >= 1 && UIManager.instance.leftInstan == false)
            {
                leftBubble = Instantiate(prefabObj, faterObj1.position, Quaternion.identity);
                leftBubble.name = "qiu";
                // After parenting, the instance keeps its world position, so its local position
                // starts at the parent's origin. Only x and z are then randomised within plus or
                // minus 0.7.
                leftBubble.transform.parent = faterObj1;
                leftBubble.transform.localPosition = new Vector3(Random.Range(-0.7f, 0.7f), leftBubble.transform.localPosition.y, Random.Range(-0.7f, 0.7f));
                // Listing the instance lets the rise loops below and the teardown in OnBottleCap
                // reach it.
                UIManager.instance.objList.Add(leftBubble);
                leftNumberTime = 0;
                des1 = true;
            }

            //第二瓶子运动一会进行实例化气泡
            if (rightNumberTime >= 0.3f && UIManager.instance.rightInstan == false)
            {
                rightBubble = Instantiate(prefabObj, faterObj2.position, Quaternion.identity);
                rightBubble.transform.parent = faterObj2;
                rightBubble.transform.localPosition = new Vector3(Random.Range(-0.7f, 0.7f), rightBubble.transform.localPosition.y, Random.Range(-0.7f, 0.7f));
                UIManager.instance.objList2.Add(rightBubble);
                rightNumberTime = 0;
                des2 = true;
            }

        // des1 is never cleared, so after the first spawn every listed instance rises 0.15 local
        // units per frame (0.3 on the right) until the flag is set.
        if (des1 == true && UIManager.instance.leftInstan == false)
        {
            for (int i = 0; i < UIManager.instance.objList.Count; i++)
            {
                UIManager.instance.objList[i].transform.localPosition += new Vector3(0, 0.15f, 0);
            }
        }

        if (des2 == true && UIManager.instance.rightInstan == false)
        {
            for (int i = 0; i < UIManager.instance.objList2.Count; i++)
            {
                UIManager.instance.objList2[i].transform.localPosition += new Vector3(0, 0.3f, 0);
            }
        }

    }
    private void OnBottleCap()
    {
        //开关盖
        if (effLoop == true)
        {
            huo1.SetActive(true);
            huo2.SetActive(true);
            // Counts from the frame the first effect appeared, not the second.
            timer += Time.deltaTime;
            if (timer >= 5)
            {
                Quaternion target = Quaternion.Euler(0, 0, 90);
                // Using Time.deltaTime as the Lerp factor closes a fraction of the remaining angle
                // each frame, for example about one sixtieth at 60 fps. The rotation therefore
                // eases toward the target without quite reaching it.
                bottle1.rotation = Quaternion.Lerp(bottle1.rotation, target, Time.deltaTime);
                bottle2.rotation = Quaternion.Lerp(bottle2.rotation, target, Time.deltaTime);

                // Setting these stops spawning and rising in InstantiateBubbles on the next frame.
                UIManager.instance.leftInstan = true;
                UIManager.instance.rightInstan = true;
                Destroy(leftEffect); Destroy(rightEffect);
                // This compares the quaternion's z component, not degrees. A pure 90 degree z
                // rotation gives about 0.707, so 0.7 is crossed just before the target.
                if (bottle1.localRotation.z >= 0.7f)
                {
                    bottle1.gameObject.SetActive(false);
                    bottle2.gameObject.SetActive(false);
                }
                eyeLeft.SetActive(false);
                eyeFlareLeft.SetActive(true);
                eyeRight.SetActive(false);
                eyeFlareRight.SetActive(true);
            }
        }
        // This runs every frame while the flag is set; no bubbles spawn after the tip.
        if (UIManager.instance.leftInstan == true)
        {
            for (int i = 0; i < UIManager.instance.objList.Count; i++)
            {
                Destroy(UIManager.instance.objList[i]);
            }
        }
        if (UIManager.instance.rightInstan == true)
        {
            for (int i = 0; i < UIManager.instance.objList2.Count; i++)
            {
                Destroy(UIManager.instance.objList2[i]);
            }
        }
    }
}

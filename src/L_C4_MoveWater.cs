/*
 * Drives the water stage once L_C4_PlayAnimation.isControlWaterMove_C4 is set. solutionObject
 * shrinks and sinks toward local y 0.2222 while waterMoveObject walks through waterPoint in order.
 * Each finished lap resets it, spawns a "waterDrop" at waterPoint[1] and, smokeDelay seconds
 * later, starts the smoke stage. That stage grows whiteSomke's y scale and shrinks manganeseOject;
 * once the latter is gone it shrinks the smoke away and, 1.5 seconds after that, sets the static
 * isAirUp that L_C4_AirUp waits on.
 */
using UnityEngine;
using System.Collections;

public class L_C4_MoveWater : MonoBehaviour {

    //存放水的物体
    public GameObject solutionObject;
    //水往前走的物体
    public GameObject waterMoveObject;
    //控制转弯的路标
    public GameObject[] waterPoint;
    //水的预设物体父物体
    public GameObject prefabObject;
    public GameObject prefabParent;	
    private GameObject acceptPrefabObject;
    //索引
    private int number = 0;
    //记录保存原来物体位置的变量
    private Vector3 oldPosition;

    //控制水移动到试管那里的开关
    private bool isControlWaterMoveObject = true;
    //水移动的开关
    private bool isWaterMove = false;
    //白雾显示的开关
    private bool isWhiteSomke=false;
    //控制白色烟雾素大小
    private float waterDscale=0;
    float manganeseNumber=0;
    //控制白雾出现的开关
    private bool isSmoke=false;
    //控制火柴点燃动画的播放
    public static bool isAirUp = false;

    //等待时间的开关
    private bool isWait1 = true;


    //白色烟雾1
    public GameObject whiteSomke;
    //高锰酸钾
    public GameObject manganeseOject;
    private float smokeDelay = 1.4f; 
	// Use this for initialization
	void Start () {
        // This position, taken from solutionObject, is where waterMoveObject is put back after
        // each lap.
        oldPosition = solutionObject.transform.localPosition;
       
	}
	
	// Update is called once per frame
	void Update () {
       
        waterMove();
	
	}
    private void waterMove() {

	 if(L_C4_PlayAnimation.isControlWaterMove_C4)
        {
        //缩小存放物体的缩放
            if(solutionObject.transform.localScale.x>0)
            {
                // The scale shrinks by 0.015 per second per axis; from a scale of 1 that takes
                // about 67 seconds, after which no further laps start.
                solutionObject.transform.localScale-=new Vector3(0.01f,0.01f,0.01f)*1.5f*Time.deltaTime;

            }
            else
            {
                  //缩小完毕之后不再缩小
                    isControlWaterMoveObject=false;
            }
             //上下合并移动
                solutionObject.transform.localPosition=Vector3.MoveTowards(solutionObject.transform.localPosition,
                                                                        new Vector3(solutionObject.transform.localPosition.x,0.2222f,solutionObject.transform.localPosition.z),0.01f * Time.deltaTime);
            // isControlWaterMoveObject never turns back on, so laps stop for good once the
            // solution has shrunk away.
            if(isControlWaterMoveObject)
            {

                if (number < waterPoint.Length)
                {

              waterMoveObject.transform.position = Vector3.MoveTowards(waterMoveObject.transform.position, waterPoint[number].transform.position, 30 * Time.deltaTime);
                        // A waypoint counts as reached within 0.1; at 30 units per second, a short
                        // hop can finish in one frame.
                        if (Vector3.Distance(waterMoveObject.transform.position, waterPoint[number].transform.position)<0.1f)
                        {
                            number = number + 1;
                        }
                    }
                    //判断水物体移动的索引到了指定的界限之后
                    else
                    {
                        //将移动的水物体转换成原来的值
                        waterMoveObject.transform.localPosition = oldPosition;
                        // Resetting the index restarts the route, so laps repeat and every lap end
                        // spawns another drop.
                        number = 0;
                        isWaterMove = true;
                    }
                }
                //执行预设物体实例化的水到试管那里
            if (isWaterMove)
            {
                // waterPoint needs at least two entries, because the drop spawns at index 1 with
                // that point's scale.
                acceptPrefabObject = Instantiate(prefabObject, waterPoint[1].transform.position, Quaternion.identity);
                    acceptPrefabObject.name = "waterDrop";
                    acceptPrefabObject.transform.parent = prefabParent.transform;
                    acceptPrefabObject.transform.localScale = waterPoint[1].transform.localScale;				
				// Every spawn starts its own delay; the later ones only set isSmoke, which is
				// already true.
				StartCoroutine(C4_wait(smokeDelay));
                isWaterMove = false;
            }
            //控制白雾出现的高度
            if (isSmoke)
            {
                whiteSomke.SetActive(true);
                // The smoke grows by 0.001 per second, so reaching 0.0075 takes 7.5 seconds. Once
                // isWhiteSomke is set, growth and shrink can both run in one frame, for a net rate
                // of -0.006 per second.
                if (waterDscale < 0.0075f)
                {
                        waterDscale+=Time.deltaTime*0.001f;
                    whiteSomke.transform.localScale = new Vector3(whiteSomke.transform.localScale.x, waterDscale, whiteSomke.transform.localScale.z);
                }
                if (isWhiteSomke)
                {
                    if (waterDscale > 0)
                    {
                        waterDscale-=Time.deltaTime*0.007f;
                        whiteSomke.transform.localScale = new Vector3(whiteSomke.transform.localScale.x, waterDscale, whiteSomke.transform.localScale.z);
                    }
                    else
                    {
                        whiteSomke.SetActive(false);
                    }
                }
                whiteSomke.transform.localPosition = Vector3.MoveTowards(whiteSomke.transform.localPosition, new Vector3(whiteSomke.transform.localPosition.x,0.059f,whiteSomke.transform.localPosition.z), 0.008f * Time.deltaTime);
                // Because the test is >= 0, a scale of exactly zero is shrunk once more, so the
                // else branch is reached only after x turns negative.
                if (manganeseOject.transform.localScale.x >= 0)
                {
                    
                    manganeseOject.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f) * Time.deltaTime * 0.8f;
                }
                else
                {
                   
                    isWhiteSomke = true;
                }
                // isWait1 makes sure the coroutine that sets isAirUp starts only once.
                if (manganeseOject.transform.localScale.x <= 0&&isWait1) {

                    StartCoroutine(C4_wait1(1.5f));
                    isWait1 = false;                    
                }
            }
        }
  

    }
    private IEnumerator C4_wait(float time) {
        yield return new WaitForSeconds(time);
        isSmoke = true;
    }
    private IEnumerator C4_wait1(float time) {
        yield return new WaitForSeconds(time);
        isAirUp = true;
        Debug.Log("123465789");
    }
}

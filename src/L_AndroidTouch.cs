/*
 * Lets touch input pan and zoom the object held in mainCamera. One finger dragging moves it along
 * its own local axes, but only while its local position lies inside a fixed box, and any overshoot
 * is pulled back just inside that box. Two fingers change its local scale. isEnlarge compares the
 * current finger spread with the spread stored on the previous two-finger frame to pick a
 * direction, and the scale then grows or shrinks by how much the fingers moved apart or together.
 * The scale limits are derived from the scale recorded in Start, so Start must run before any
 * pinch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class L_AndroidTouch : MonoBehaviour {

    /// <summary>
    /// Finger positions from the previous two-finger frame, compared against the current ones to
    /// tell whether the pinch is opening.
    /// </summary>
    private Vector2 oldPosition1 = new Vector2();
    private Vector2 oldPosition2 = new Vector2();
    private Vector2 m_screenPos = new Vector2();
    /// <summary>
    /// Zoom direction: +1 while the fingers spread and -1 otherwise. It is reassigned only on
    /// frames where the second touch moves, so other frames reuse the last direction, and it stays
    /// 0, meaning no scaling, until the first such frame.
    /// </summary>
    private int isforward;
    /// <summary>
    /// Local scale of mainCamera at start, the base from which the zoom limits are measured.
    /// </summary>
    private float objX;
    private float objY;
    private float objZ;

    public GameObject mainCamera;

    /// <summary>
    /// Returns true only when the new spread is strictly larger, so equal spreads count as
    /// shrinking. For example, old points (0,0) and (3,4) are 5 apart and new points (0,0) and
    /// (6,8) are 10 apart, so the result is true.
    /// </summary>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //利用两点求解距离函数，求得触屏第一个手指开始落下的时候，两个手指之间的距离oldDistance和手指移动后的距离newDistance，
       
        float oldDistance = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));

        float newDistance = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));


        //如果移动后的距离大于原始距离，说明是在放大模式
        if (oldDistance < newDistance)
        {
            return true;
        }
        else
        {
          return false;
        }
    }

    // Use this for initialization
    void Start () {
        Input.multiTouchEnabled = true; //设置多点触碰为true


        // Captured once here; later scaling never updates these values, so the limits stay tied to
        // the starting scale.
        objX = mainCamera.transform.localScale.x;
        objY = mainCamera.transform.localScale.y;
        objZ = mainCamera.transform.localScale.z;
    }
	
	// Update is called once per frame
	void Update () {
        


        if (Input.touchCount > 0)
        {
            //平移  TouchPhase.Moved:拖动
            if (Input.touchCount == 1)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    m_screenPos = Input.touches[0].position;
                }

                

                if (Input.touches[0].phase == TouchPhase.Moved )
                {
                    // Movement is applied only when the local position is strictly inside x
                    // (-1.33, 0.43) and y (-0.5, 0.5); otherwise this frame's drag is ignored.
                    if (mainCamera.transform.localPosition.x>-1.33f)
                    {
                        if (mainCamera.transform.localPosition.x < 0.43f)
                        {
                            if (mainCamera.transform.localPosition.y > -0.5f)
                            {
                                if (mainCamera.transform.localPosition.y < 0.5f)
                                {
                                    // The x delta is negated, so the object moves opposite to the
                                    // finger horizontally. For example, a delta of (20,10) at
                                    // deltaTime 0.02 translates by (-2, 1, 0), which can overshoot
                                    // the box in a single frame.
                                    mainCamera.transform.Translate(new Vector3(Input.touches[0].deltaPosition.x * Time.deltaTime * -5,
                                        Input.touches[0].deltaPosition.y * Time.deltaTime * 5, 0f), Space.Self);
                                }
                               
                            }
                        }
                           
                    }


                    // Overshoot is clamped to values slightly inside the limits (-1.32, 0.42,
                    // -0.49, 0.49) so that the strict checks above pass again on the next drag.
                    // Clamping exactly to a limit such as -1.33 would fail the check and stop all
                    // panning.
                    if (mainCamera.transform.localPosition.x<-1.33f)
                    {
                        mainCamera.transform.localPosition = new Vector3(-1.32f, mainCamera.transform.localPosition.y, mainCamera.transform.localPosition.z);
                    }
                    if (mainCamera.transform.localPosition.x > 0.43f)
                    {
                        mainCamera.transform.localPosition = new Vector3(0.42f, mainCamera.transform.localPosition.y, mainCamera.transform.localPosition.z);
                    }
                    if (mainCamera.transform.localPosition.y < -0.5f)
                    {
                        mainCamera.transform.localPosition = new Vector3(mainCamera.transform.localPosition.x, -0.49f, mainCamera.transform.localPosition.z);
                    }
                    if (mainCamera.transform.localPosition.y > 0.5f)
                    {
                        mainCamera.transform.localPosition = new Vector3(mainCamera.transform.localPosition.x, 0.49f, mainCamera.transform.localPosition.z);
                    }

                }
            }
            else if(Input.touchCount>1) //如果同时触碰两个手指执行下面
            {
                // Both fingers' positions are read every frame; a finger that did not move adds
                // no delta.
                Vector2 newPosition1 = Input.GetTouch(0).position;
                Vector2 newPosition2 = Input.GetTouch(1).position;

                Vector2 deltaPosition1 = new Vector2();
                Vector2 deltaPosition2 = new Vector2();

                //如果第一个手指处于移动相位，表示手指移动了，
                //此时把第一个手指的屏幕坐标赋给newPosition1，位移赋给deltaPosition1
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    newPosition1 = Input.GetTouch(0).position;
                    deltaPosition1 = Input.GetTouch(0).deltaPosition;

                }

                //同理如上
                if (Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    newPosition2 = Input.GetTouch(1).position;
                    deltaPosition2 = Input.GetTouch(1).deltaPosition;

                    // Direction is evaluated only when the second touch moves. If the first touch
                    // moves alone, the deltas change but the previous direction is kept.
                    if (isEnlarge(oldPosition1,oldPosition2,newPosition1,newPosition2))
                    {
                        isforward = 1;
                    }
                    else
                    {
                        isforward = -1;
                    }

                    

                    
                }

                // Stored every two-finger frame, still fingers included.
                oldPosition1 = newPosition1;
                oldPosition2 = newPosition2;

                if (mainCamera.transform.localScale.x> mainCamera.transform.localScale.x-0.21f)
                {
                    if (mainCamera.transform.localScale.x< mainCamera.transform.localScale.x+1f)
                    {
                        // Each axis grows by direction × deltaTime × 0.1 × (|x2−x1| + |y2−y1|),
                        // the change in the fingers' spread. Deltas (10,0) and (-10,0) at deltaTime
                        // 0.02 add 0.04; deltas (10,5) and (10,5) move together and add nothing.
                        mainCamera.transform.localScale = new Vector3(mainCamera.transform.localScale.x + isforward * Time.deltaTime * 0.1f *
               (Mathf.Abs(deltaPosition2.x - deltaPosition1.x) + Mathf.Abs(deltaPosition2.y - deltaPosition1.y)),
               mainCamera.transform.localScale.y + isforward * Time.deltaTime * 0.1f *
               (Mathf.Abs(deltaPosition2.x - deltaPosition1.x) + Mathf.Abs(deltaPosition2.y - deltaPosition1.y)),
               mainCamera.transform.localScale.z + isforward * Time.deltaTime * 0.1f *
               (Mathf.Abs(deltaPosition2.x - deltaPosition1.x) + Mathf.Abs(deltaPosition2.y - deltaPosition1.y)));

                        // For a start scale of 0.3 or less, limits scale with objX. With objX 0.2,
                        // the floor is 0.05 and the ceiling 0.7.
                        if (objX - 0.3f <= 0)
                        {
                            if (mainCamera.transform.localScale.x < objX - 0.3f / (0.4f / objX))
                            {
                                // Only x is compared against the limits. When x crosses one, all
                                // three axes are reset together, each from its own start value but
                                // with an offset computed from objX.
                                mainCamera.transform.localScale = new Vector3(objX - 0.3f / (0.4f / objX), objY - 0.3f / (0.4f / objX), objZ - 0.3f / (0.4f / objX));
                            }
                            if (mainCamera.transform.localScale.x > objX + 1f / (0.4f / objX))
                            {
                                mainCamera.transform.localScale = new Vector3(objX + 1f / (0.4f / objX), objY + 1f / (0.4f / objX), objZ + 1f / (0.4f / objX));
                            }

                        }
                        else
                        {
                            // Here the limits are fixed offsets from the start scale. For example,
                            // with objX 1 the x scale stays within 0.7 to 2.
                            if (mainCamera.transform.localScale.x < objX - 0.3f)
                            {
                                mainCamera.transform.localScale = new Vector3(objX - 0.3f, objY - 0.3f, objZ - 0.3f);
                            }
                            if (mainCamera.transform.localScale.x > objX + 1f)
                            {
                                mainCamera.transform.localScale = new Vector3(objX + 1f, objY + 1f, objZ + 1f);
                            }
                        }

                        
                    }

                    
                }
 


            }


        }


       

    }

  

    IEnumerable wait(float numberTime)
    {
        yield return new WaitForSeconds(numberTime);
    }

    private void OnGUI()
    {
    }
}

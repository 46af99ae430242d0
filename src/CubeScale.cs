/*
 * Touch control for the object: one finger rotates it about world axes, and two fingers pinch to
 * scale it uniformly. The pinch baseline lives in oldTouch1 and oldTouch2. It is set when the
 * second finger lands and refreshed every frame, so each step compares against the previous
 * frame's finger spread.
 */
using UnityEngine;

public class CubeScale : MonoBehaviour {

    #region 以前的代码部分（旋转物体）
    //两个触摸点
    private Touch oldTouch1;
    private Touch oldTouch2;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //当用户使用手指进行操作时
        if (Input.touchCount <= 0)
        {
            return;
        }

        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            Vector2 tempDeltaPos = touch.deltaPosition;
            // A horizontal drag spins the object about world down and a vertical drag about world
            // right, one degree per pixel of movement.
            transform.Rotate(Vector3.down * tempDeltaPos.x, Space.World);
            transform.Rotate(Vector3.right * tempDeltaPos.y, Space.World);
        }

        #endregion

        //只有当两个手指按下进行缩放操作时
        if (Input.touchCount < 2)
        {
            // From here on, only the first two touches are read, however many fingers are down.
            return;
        }

        //获取第一个触点
        Touch newTouch1 = Input.GetTouch(0);
        //获取第二个触点
        Touch newTouch2 = Input.GetTouch(1);

        //第二个手指按下时
        if (newTouch2.phase == TouchPhase.Began)
        {
            //记录最先开始的手指
            oldTouch2 = newTouch2;
            // Storing both touches gives the next frame a fresh baseline, so the first pinch step
            // does not measure against stale positions.
            oldTouch1 = newTouch1;
            return;
        }

        //计算老的点之间的距离
        float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
        //计算新的点之间的距离
        float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

        //缩放差值
        float offset = newDistance - oldDistance;

        //缩放比例
        float scaleFactor = offset / 300f;

        //自身给缩放
        Vector3 localScale = transform.localScale;
        //缩放范围
        Vector3 scale = new Vector3(localScale.x + scaleFactor,
            localScale.y + scaleFactor,
            localScale.z + scaleFactor);

        //最小缩放
        if (scale.x > 0.1f && scale.y > 0.1f && scale.z > 0.1f)
        {
            //缩放设置<用自身的设置代替以前的赋值>
            transform.localScale = scale;
        }
       
        //记录新的值
        oldTouch1 = newTouch1;
        // The baseline updates even when a scale step was refused. For example, a spread going
        // from 200 to 230 pixels adds 0.1 to every axis, and any result at or below 0.1 on an axis
        // is skipped.
        oldTouch2 = newTouch2;
    }
}

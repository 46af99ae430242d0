using UnityEngine;

/// <summary>
/// 按住旋转按钮时旋转模型：isContinue 向左转，isContinue1 向下转（由 L_RotateLeft、L_RotateDown 设置）。
/// </summary>
public class L_Rotate_UI : MonoBehaviour {

    public static bool isContinue = false;
    public static bool isContinue1 = false;
    //要旋转的模型
    public GameObject rotateObject;
    //每秒旋转的角度
    public float speed = 30f;

	// Update is called once per frame
	void Update () {
        if (isContinue)
        {
            rotateObject.transform.Rotate(Vector3.up * speed * Time.deltaTime, Space.World);
        }
        if (isContinue1)
        {
            rotateObject.transform.Rotate(Vector3.left * speed * Time.deltaTime, Space.World);
        }
	}
}

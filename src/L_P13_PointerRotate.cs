/*
 * Runs a timed pointer-swing sequence. While the static isControlStart is set, it plays the
 * L_P13_Open animation and every 1.5 s arms both the swing and mControl. Each pointer under text
 * eases toward its starting y angle plus m. Once every pointer is within 0.5°, mControl plays
 * L_P13_CloseC (after m 0) or L_P13_Close (after m 180) for 1.5 s, then flips m and restarts the
 * swing. The second swing toward 180 clears isControlStart and sets L_Hight.isHightOpen.
 */
using UnityEngine;
using System.Collections.Generic;

public class L_P13_PointerRotate : MonoBehaviour {

    private bool texts = false;

    public GameObject text;
    //小车动画物体
    public GameObject animOpen;
    //开关物体
    public GameObject openSwitch;

    public List<Transform> objList = new List<Transform>();
    public List<float> recordList = new List<float>();

    public Transform[] grand;

    public static bool isControlStart = false;

    private float waitNumber = 1.5f;
    private float waitNumber2 = 1.5f;

    private bool isMcontrol = false;
    private bool isErControl = false;
    //指针父对象
    public GameObject zfObject;
    private bool isOpenOrClose = false;
    /// <summary>
    /// Counts the swings started toward 180; reaching 2 ends the run.
    /// </summary>
    private int numberS = 0;

    private int m = 0;
    private int s_number = 0;
    private bool isOpen = false;
    private bool isClose = false;
    private Quaternion target;

    // Use this for initialization
    void Start()
    {
        // Only active descendants are collected, and recordList holds each one's starting y angle
        // at the same index as its pointer.
        grand = text.GetComponentsInChildren<Transform>();
        foreach (Transform pointer in grand) {
            objList.Add(pointer);
            //初始化指针位置
            recordList.Add(pointer.localEulerAngles.y);
        }
        //因为第一个为父物体，不需要控制，所以移除第一个
        objList.Remove(objList[0]);
        recordList.Remove(recordList[0]);
        //初始化时的指针位置初始化
        for (int i = 0; i < objList.Count; i++)
        {
            // Int Random.Range excludes 359, so each pointer starts at a whole-degree z from 0 to
            // 358.
            objList[i].localRotation = Quaternion.Euler(objList[i].localEulerAngles.x, objList[i].localEulerAngles.y, Random.Range(0, 359));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isControlStart == true) {
            animOpen.GetComponent<Animator>().Play("L_P13_Open");
            L_Hight.isHightClose = true;
            waitNumber -= Time.deltaTime;
            // While isControlStart stays true, this re-arms texts every 1.5 s, so the swing
            // resumes even after an arrival has cleared it.
            if (waitNumber < 0) {
                texts = true;
                waitNumber = 1.5f;
                isMcontrol = true;
                isErControl = true;
                
            }
        }
        else if (isErControl==true) {
            animOpen.GetComponent<Animator>().Play("L_P13_OpenC");
            waitNumber -= Time.deltaTime;
            if (waitNumber < 0) {
                texts = false;
                waitNumber = 1.5f;
                isMcontrol = false;
            }
        }

        //指针旋转
        if (texts == true) {
            bool arrived = true;
            for (int i = 0; i < objList.Count; i++) {
                //得到值
                target = Quaternion.Euler(objList[i].localEulerAngles.x,m+recordList[i], objList[i].localEulerAngles.z);
                //插值法使得旋转
                objList[i].localRotation = Quaternion.Slerp(objList[i].localRotation, target, Time.deltaTime*0.5f);
                //得出值大小
                arrived = arrived && Quaternion.Angle(objList[i].localRotation, target) < 0.5f;
                // Arrival counts once every pointer has reached its reading.
                if (arrived && i == objList.Count - 1) {
                    if (m == 180)
                    {
                        isClose = true;
                    }
                    if (m == 0)
                    {
                        isOpen = true;
                    }
                    texts = false;
                }
            }
            // This is reached on the frame after mControl's second increment, so the run stops
            // just as the second swing toward 180 begins.
            if (numberS >= 2) {

                isControlStart = false;
                numberS = 0;
                L_Hight.isHightOpen = true;
            }
        }

        if (isMcontrol==true) {
            mControl();
        }
    }

    void mControl() {
        //关闭
        if (isOpen == true)
        {
            zfObject.GetComponent<Animator>().Play("L_P13_CloseC");
            waitNumber2 -= Time.deltaTime;
            if (waitNumber2 < 0)
            {
                m = 180;
                texts = true;
                waitNumber2 = 1.5f;
                isOpen = false;
                // Counts only the transition toward 180, so numberS reaches 2 after the sequence
                // 0, 180, 0, 180.
                numberS++;
                Debug.Log(numberS);
            }
        }

        if (isClose == true)
        {
            zfObject.GetComponent<Animator>().Play("L_P13_Close");
            waitNumber2 -= Time.deltaTime;
            if (waitNumber2 < 0)
            {
                m = 0;
                texts = true;
                waitNumber2 = 1.5f;
                isClose = false;
            }
        }
    }
}

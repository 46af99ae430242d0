/*
 * Scatters and settles a set of needle transforms. Start stores each child's local z angle as its
 * rest angle, and chu throws every needle to a random z angle. After isControlRotate_P11 is
 * raised, Update eases every needle back toward its rest angle each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class L_P11_PointerRotate : MonoBehaviour
{
    private float yRotation;
    public GameObject text;
    public static bool texts_P11 = false;
    public static bool isControlRotate_P11 = false;

    private bool ui = true;

    public Transform[] grand;
    private List<Transform> objList = new List<Transform>();
    private List<float> recordList = new List<float>();
    // Use this for initialization
    void Start()
    {
        grand = text.GetComponentsInChildren<Transform>();
        foreach (Transform pointer in grand)
        {
            objList.Add(pointer);
            recordList.Add(pointer.localEulerAngles.z);

        }
        // GetComponentsInChildren returns the text object itself first, so dropping index 0 keeps
        // only the children. Dropping it from both lists keeps them index-paired.
        objList.Remove(objList[0]);
        recordList.Remove(recordList[0]);
    }

    // Update is called once per frame
    void Update()
    {
        if (isControlRotate_P11)
        {
            // The first instance to see the request clears it, but texts_P11 is static and shared,
            // so every instance starts easing.
            texts_P11 = true;
            isControlRotate_P11 = false;
        }
        if (texts_P11)
        {
            for (int i = 0; i < objList.Count; i++)
            {
                Quaternion qua = Quaternion.Euler(objList[i].localEulerAngles.x, objList[i].localEulerAngles.y, recordList[i]);
                objList[i].localRotation = Quaternion.Slerp(objList[i].localRotation, qua, Time.deltaTime * 0.5f);
            }

        }
    }
    public void chu()
    {
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].localRotation = Quaternion.Euler(objList[i].localEulerAngles.x, objList[i].localEulerAngles.y, Random.Range(0, 360));
        }
    }
}

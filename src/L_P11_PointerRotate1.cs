/*
 * Gives a second needle group under text1 the same scatter-and-settle behaviour, driven by its own
 * static flags. chu1 sets random z angles, and once isControlRotate1_P11 is raised, Update slerps
 * each needle back toward the z angle Start recorded.
 */
using UnityEngine;
using System.Collections.Generic;

public class L_P11_PointerRotate1 : MonoBehaviour
{
    private float yRotation;
    public GameObject text1;
    public static bool texts1_P11 = false;
    public static bool isControlRotate1_P11 = false;
    private bool isWait;
    public Transform[] grand;
    private List<Transform> objList1 = new List<Transform>();
    private List<float> recordList1 = new List<float>();
    private float number = 3;
    // Use this for initialization
    void Start()
    {
        grand = text1.GetComponentsInChildren<Transform>();
        foreach (Transform pointer in grand)
        {
            objList1.Add(pointer);
            recordList1.Add(pointer.localEulerAngles.z);

        }
        // Index 0 of GetComponentsInChildren is text1 itself; removing it from both lists keeps
        // objList1[i] paired with recordList1[i].
        objList1.Remove(objList1[0]);
        recordList1.Remove(recordList1[0]);
    }

    // Update is called once per frame
    void Update()
    {
        if (isControlRotate1_P11)
        {
            isControlRotate1_P11 = false;
            texts1_P11 = true;
        }
        if (texts1_P11)
        {
            for (int i = 0; i < objList1.Count; i++)
            {
                // Only z is restored; x and y are read back from the current angles, so they stay
                // as they are.
                Quaternion qua = Quaternion.Euler(objList1[i].localEulerAngles.x, objList1[i].localEulerAngles.y, recordList1[i]);
                objList1[i].localRotation = Quaternion.Slerp(objList1[i].localRotation, qua, Time.deltaTime * 0.5f);
            }
        }
    }
    public void chu1()
    {
        for (int i = 0; i < objList1.Count; i++)
        {
            objList1[i].localRotation = Quaternion.Euler(objList1[i].localEulerAngles.x, objList1[i].localEulerAngles.y, Random.Range(0, 360));
        }
    }
}

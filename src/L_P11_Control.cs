/*
 * Swaps the scene between two magnet setups on a one-shot static request, L_P11_isBarMagnetControl
 * or L_P11_isHorseshoeMagnetControl. The chosen magnet goes to layer 0 and the other to layer 5.
 * Every needle in both pointer groups is thrown to a random angle, and the rotate flags make the
 * pointer scripts swing them back.
 */
using UnityEngine;

public class L_P11_Control : MonoBehaviour
{
    public GameObject barMagnetObj;
    public GameObject horseshoeMagnetObjet;
    public static bool L_P11_isBarMagnetControl = false;
    public static bool L_P11_isHorseshoeMagnetControl;

    public GameObject[] randge;
    public GameObject[] randge1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each request flag is cleared within the same frame, so one request scatters the needles
        // once.
        if (L_P11_isBarMagnetControl)
        {
            barMagnetObj.layer = 0;
            horseshoeMagnetObjet.layer = 5;
            L_P11_PointerRotate.isControlRotate_P11 = true;
            L_P11_PointerRotate1.isControlRotate1_P11 = true;
            L_P11_isBarMagnetControl = false;
            for (int i = 0; i < randge.Length; i++)
            {
                // Each randge element needs an L_P11_PointerRotate, and each randge1 element needs
                // an L_P11_PointerRotate1, because the GetComponent result is used directly.
                randge[i].GetComponent<L_P11_PointerRotate>().chu();
            }

            for (int i = 0; i < randge1.Length; i++)
            {
                randge1[i].GetComponent<L_P11_PointerRotate1>().chu1();
            }
        }
        if (L_P11_isHorseshoeMagnetControl)
        {
            barMagnetObj.layer = 5;
            horseshoeMagnetObjet.layer = 0;
            L_P11_PointerRotate.isControlRotate_P11 = true;
            L_P11_PointerRotate1.isControlRotate1_P11 = true;

            for (int i = 0; i < randge.Length; i++)
            {
                randge[i].GetComponent<L_P11_PointerRotate>().chu();
            }

            for (int i = 0; i < randge1.Length; i++)
            {
                randge1[i].GetComponent<L_P11_PointerRotate1>().chu1();
            }
            L_P11_isHorseshoeMagnetControl = false;
        }
    }
}

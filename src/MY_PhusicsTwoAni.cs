using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Only holds shared fields; it does no work of its own.
/// </summary>
public class MY_PhusicsTwoAni : MonoBehaviour
{

    public GameObject[] WuTiZu;

    public static int ShuZhi;

    public static Animator GunDong;

    // Use this for initialization

    void Start()
    {
    }

    // Update is called once per frame

    void Update()
    {

    }
}

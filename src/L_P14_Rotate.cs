using UnityEngine;

/// <summary>
/// Spins the fan a fixed 5 degrees every frame, without regard to frame time.
/// </summary>
public class L_P14_Rotate : MonoBehaviour
{
    public GameObject fanObject;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        fanObject.transform.Rotate(0, -5, 0);
    }
}

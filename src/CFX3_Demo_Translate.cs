/*
 * Start picks a random 0–360 angle per axis and multiplies it by rotation, so a zero component
 * leaves that axis unrotated; Update then moves along axis in world space at speed units per
 * second.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
    public bool gravity = false;
    private Vector3 dir;

    public float speed = 30f;
    public Vector3 rotation = Vector3.forward;
    public Vector3 axis = Vector3.forward;

    void Start()
    {
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
        dir.Scale(rotation);
        transform.localEulerAngles = dir;
    }

    void Update()
    {
       
            transform.Translate(axis * speed * Time.deltaTime, Space.World);
        
       
    }
}

/*
 * Moves this object through the waterPoint targets in order at 50 units per second while isNum is
 * set, then snaps back to its start position and repeats the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class L_WaterMove_C1 : MonoBehaviour {
    public GameObject[] waterPoint;

    private Vector3 oldPosition;
    private int number = 0;

    // Use this for initialization
    void Start()
    {
        oldPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (L_Thermometer.isNum)
        {
            // A new coroutine starts every frame, and each one calls waterMove once a second
            // later. Motion therefore lags by one second and continues for about that long after
            // isNum clears.
            StartCoroutine(waitWater_C1(1));
        }
    }


    private void waterMove()
    {
        if (number< waterPoint.Length)
        {
            transform.position = Vector3.MoveTowards(transform.position, waterPoint[number].transform.position, 50 * Time.deltaTime);

            if (Vector3.Distance(transform.position, waterPoint[number].transform.position)<0.1f)
            {
                number = number + 1;
            }
        }
        else
        {
            transform.position = oldPosition;
            number = 0;
        }
    }

    IEnumerator waitWater_C1(float time)
    {
        yield return new WaitForSeconds(time);
        waterMove();
    }
}

/*
 * When a collider tagged itemObj enters this trigger, its object is removed from both UIManager
 * lists and destroyed.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CollDetection : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "itemObj") 
        {
            UIManager.instance.objList.Remove(other.gameObject);
            Destroy(other.gameObject);

            // Unity defers Destroy until the end of the frame, so this reference still matches the
            // list entry.
            UIManager.instance.objList2.Remove(other.gameObject);
            Destroy(other.gameObject);
        }
    
    }


}

using UnityEngine;
using UnityEngine.EventSystems;

public class L_RotateLeft : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    /// <summary>
    /// Pressing sets isContinue and releasing clears it, so rotation lasts only while the button is
    /// held.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        L_Rotate_UI.isContinue = true;
        
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        L_Rotate_UI.isContinue = false;

    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

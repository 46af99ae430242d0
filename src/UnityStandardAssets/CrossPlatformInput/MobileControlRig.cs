using UnityEngine;
using UnityEngine.EventSystems;


namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// ExecuteInEditMode makes OnEnable run in the editor too, so the child controls are activated
    /// there as well.
    /// </summary>
    [ExecuteInEditMode]
    public class MobileControlRig : MonoBehaviour
    {
        private void OnEnable()
        {
            CheckEnableControlRig();
        }


        void Start()
        {
            // UI controls receive touches only through an EventSystem, so one is created with a
            // standalone input module if the scene has none.
            EventSystem system = FindObjectOfType<EventSystem>();
            if (system == null)
            {
                // create an Event System if there isn't one already
                GameObject eventSystem = new GameObject("EventSystem");
                
                eventSystem.AddComponent<EventSystem>();
                eventSystem.AddComponent<StandaloneInputModule>();
                  
            }
        }


        private void CheckEnableControlRig()
        {
            // This always enables; no path here deactivates the children.
            EnableControlRig(true);
        }


        private void EnableControlRig(bool enabled)
        {
            // Go through all the immediate children and set them active/inactive.
            // This is done instead of disabling this component, as disabling the 
            // component would call UnityEngine.EventSystems OnDisable(), which
            // would then remove the CrossPlatformInputManager, which other scripts rely upon.
            foreach (Transform t in transform)
            {
                t.gameObject.SetActive(enabled);
            }
        }
    }
}

using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class InputAxisScrollbar : MonoBehaviour
    {
        public string axis; // The name of the axis to relay to CrossPlatformInput.
        private void Update()
        {
            
        }
       

        public void HandleInput(float value)
        {
            // Maps a 0..1 scrollbar value to a -1..1 axis: 0 gives -1, 0.5 gives 0, 1 gives 1.
            CrossPlatformInputManager.SetAxis(axis, value*2 - 1);
        }
    }
}

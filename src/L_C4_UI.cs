using UnityEngine;
using Vuforia;

public class L_C4_UI : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   /// <summary>
   /// isKind is static, so the value stays across scene loads and is shared by every handler.
   /// </summary>
   public void tst() {
       DefaultTrackableEventHandler.isKind = false;
   }
    public void tst1()
    {
        DefaultTrackableEventHandler.isKind = true;
    }
}

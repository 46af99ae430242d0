using UnityEngine;
using UnityEngine.UI;

public class L_ControlUI_C1 : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void resetChemisitionOne()
    {
        // Statics keep their values across the reload, so the burner flag, bubble count and
        // thermometer flag are cleared by hand.
        Application.LoadLevel("DistilledWater");
        L_AlcoholBurner.all_control = false;
        L_Bubble.receivePrebNumber = 0;
        L_Thermometer.isNum = false;
    }
}

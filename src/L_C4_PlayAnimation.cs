using UnityEngine;

public class L_C4_PlayAnimation : MonoBehaviour {
    //点击开始实验
    public GameObject switchObject;
    //控制开关是否打开
    public static bool isControl_C4 = false;
    public static bool isControlWaterMove_C4 = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        playAnimation();

	}
    //开始实验
    public void playAnimation() {
        // One-shot: clearing the flag means each time it is set starts the switch animation once.
        if(isControl_C4) {
            switchObject.GetComponent<Animator>().Play("switch");
            isControlWaterMove_C4 = true;
            isControl_C4 = false;
        }

    }
    //重新开始
    public void resetCheisition_C4()
    {
        // These static flags outlive the scene load, so they are cleared explicitly.
        Application.LoadLevel("DistilledWater");
        isControlWaterMove_C4 = false;
        L_C4_MoveWater.isAirUp = false;
    }
}

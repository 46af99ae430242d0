using UnityEngine;

public class MY_PhysicsOneAni : MonoBehaviour
{
	//从目标跟踪转到方块状态动画的布尔值
	public static bool AniBool;
	//手动拉伸动画
	public Animator ShouDongHua;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// One-shot flag: when set from anywhere, it plays Take 001 once and then clears.
		if (AniBool) {
			ShouDongHua.Play("Take 001");
			AniBool = false;
		}
	}
}

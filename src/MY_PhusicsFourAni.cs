/*
 * Shows one combination of four text objects when TanXing, DongNeng or ZhongLi is called. Each
 * call sets all four explicitly, so nothing from an earlier call stays visible; DongNeng is the
 * only one that shows two at once.
 */
using UnityEngine;

public class MY_PhusicsFourAni : MonoBehaviour 
{
	public GameObject[] TiShi;
	// Use this for initialization
	void Start ()
	{
		// TiShi needs at least four slots from the inspector or these writes throw. A path that
		// matches nothing leaves null in that slot.
		TiShi [0] = GameObject.Find ("ImageTarget_PhysicsFour/People/zi/Text001");
		TiShi [1] = GameObject.Find ("ImageTarget_PhysicsFour/People/zi/Text002");
		TiShi [2] = GameObject.Find ("ImageTarget_PhysicsFour/People/zi/Text003");
		TiShi [3] = GameObject.Find ("ImageTarget_PhysicsFour/People/zi/Text004");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void TanXing()
	{
		TiShi [0].SetActive (false);
		TiShi [1].SetActive (false);
		TiShi [2].SetActive (true);
		TiShi [3].SetActive (false);
	}
	public void DongNeng(){
		TiShi [0].SetActive (true);
		TiShi [1].SetActive (false);
		TiShi [2].SetActive (false);
		TiShi [3].SetActive (true);
	}
	public void ZhongLi()
	{
		TiShi [0].SetActive (false);
		TiShi [1].SetActive (true);
		TiShi [2].SetActive (false);
		TiShi [3].SetActive (false);
	}
}

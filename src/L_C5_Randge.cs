/*
 * While L_C5_FlowPath.isWhiteWash holds, spawns prefabObject once per second, up to 25 copies.
 * Each copy goes under parentObject at a random local x and z within ±0.5, is scaled 0.8 and gets
 * L_C5_Move. The first spawn sets the static isMove that those movers wait on.
 */
using UnityEngine;

public class L_C5_Randge : MonoBehaviour {
	//预设物体
	public GameObject prefabObject;
	//预设物体的父物体
	public GameObject parentObject;
	//控制运动的判断的时间
	public static bool isMove = false;
	//接收预设物体
	private GameObject acceptPrefab;
	//记录实例化的次数
	private int number = 0;
	//控制预设物体开始移动 
	private bool isControl = false;
	//计时器
	private float time = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(L_C5_FlowPath.isWhiteWash&&number<25) {               
			time-=Time.deltaTime;
			if(time<0) {
				number++;
			     acceptPrefab = Instantiate(prefabObject);
			             acceptPrefab.AddComponent<L_C5_Move>();
			     acceptPrefab.transform.parent = parentObject.transform;
			     acceptPrefab.transform.localPosition = new Vector3(Random.Range(-0.5f,0.5f),0,Random.Range(-0.5f,0.5f));
			     acceptPrefab.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
			     isMove = true;
			     time = 1f;
			     isControl = true;   			
			}                
		}
	}
}

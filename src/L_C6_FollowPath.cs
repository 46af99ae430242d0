/*
 * Once the static isControlStart is set, activates prefabObject and clones it under prefabParent
 * as "C6_Water" with L_C6_WaterMove. The first clone comes after 1.5 seconds, the rest every
 * 0.9–1.6 seconds. Because number starts at 1, nine clones are made; then the template is hidden
 * and, after 3 more seconds, Play("waterMove") is called on every later frame.
 */
using UnityEngine;

public class L_C6_FollowPath : MonoBehaviour {

	 //水的预设物体
	public GameObject prefabObject;   
	//给水预设物体设置的父物体
	public GameObject prefabParent;  
	//接收预设物体
	private GameObject acceptPrefab;
	//控制开始(用于发现目标图开始播放动画)    
	public static bool isControlStart = false;  
	//控制动画播放的完毕
	private bool isControlAnim = false;
	//播放动画
	public GameObject animationObject;
	//控制预设物体实例化的次数
	private int number =1;
	//控制预设物体实例化的时间
	private float waitTime = 1.5f;
	//等待的时间
	private float waitTime1=3f;
	// Use this for initialization

	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	                          
		dropsHead();       
	    }
           
	private void dropsHead() {
		if(isControlStart) { 
			if(number<10) {
				waitTime-=Time.deltaTime;
				if(waitTime<0) {
					number++;      
					//设置水滴的预设物体为活动的
					prefabObject.SetActive(true);    
					acceptPrefab = Instantiate(prefabObject);
			                      acceptPrefab.name="C6_Water";
					acceptPrefab.transform.parent = prefabParent.transform;                                             
					acceptPrefab.transform.localPosition = prefabObject.transform.localPosition;
					acceptPrefab.transform.localScale = prefabObject.transform.localScale;
					acceptPrefab.AddComponent<L_C6_WaterMove>();
					// Clones take the template's local position and scale, applied under
					// prefabParent.
					waitTime = Random.Range(0.9f,1.6f);
				}         
				if(number>=10) {
					isControlAnim = true;					        	                            
					prefabObject.SetActive(false);
				}
			}  
			if(isControlAnim) {
				waitTime1-=Time.deltaTime;
				if(waitTime1<0) {
					animationObject.GetComponent<Animator>().Play("waterMove");
				}
			}
		}		
	}		
}

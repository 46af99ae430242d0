/*
 * While the static isRedFrie holds, each frame activates all carbonMonoxideObject entries and
 * schedules redFrieF two seconds later. redFrieF swaps frieH for redFrie and schedules
 * cupperOxideF. That clears isRedFrie, tints cupperOxide toward red, sets the static isWhiteWash
 * that L_C5_Randge waits on, and schedules whiteWashF. whiteWashF raises whiteWash's alpha and
 * schedules blueFrieF, which shows blueFrie. Invoke chains the steps by method name, so renaming a
 * method means changing its string too.
 */
using UnityEngine;

public class L_C5_FlowPath : MonoBehaviour {
    //控制流动的二氧化碳索引
	public GameObject[] carbonMonoxideObject;
    //控制红色火柴变成火苗
	public GameObject redFrie;
    //控制蓝色火柴变成火苗
	public GameObject blueFrie;
    //控制黑色氧化铜变成红色
	public GameObject cupperOxide;
    //控制褐色火柴变成火苗
	public GameObject frieH;
    //控制颜色<是静态的,在匹配合成预制体是使用>
	public static bool isRedFrie=false;
	//控制颜色
	private Color redColor;
	//控制变化颜色1
	private float myTime;
	//控制变化颜色2
	private float myTime2;
	//百色
	public GameObject whiteWash;
	//控制方法的执行
	private bool isCupperOxide;
                public static bool isWhiteWash;
	private bool isBlueFrie;
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isRedFrie) {			
		   flowPath();
		}							
	}
	private void flowPath() {	                   
		for(int a=0;a<carbonMonoxideObject.Length;a++) {
			carbonMonoxideObject[a].SetActive(true);
		}                    
		// The call is queued on every frame that isRedFrie holds, so several redFrieF calls can be
		// pending, and each checks the flag again.
		Invoke("redFrieF",2);
		                
	}
	private void redFrieF() {
		if(L_C5_FlowPath.isRedFrie) {
			frieH.SetActive(false);
			redFrie.SetActive(true);
			isCupperOxide=true;
			Invoke("cupperOxideF",2);
		}
		
	}
	private void cupperOxideF() {
		if(isCupperOxide) {  
			isRedFrie=false; 		 
		    // Each call moves the black-to-red blend forward by 0.1 times the frame delta, for
		    // example about 0.0017 at 60 frames per second.
		    myTime+=Time.deltaTime*0.1f;
		    cupperOxide.GetComponent<MeshRenderer>().material.color = Color.Lerp(Color.black,Color.red,myTime);
	        Invoke("whiteWashF",2);			
		    isWhiteWash = true;
		}
	}
	void whiteWashF() {
		if(isWhiteWash) {
			if(whiteWash.GetComponent<MeshRenderer>().material.color.a < 1) {
				myTime2 += Time.deltaTime*0.003f;
				whiteWash.GetComponent<MeshRenderer>().material.color = new Color(whiteWash.GetComponent<MeshRenderer>().material.color.r,
				                                                                whiteWash.GetComponent<MeshRenderer>().material.color.g,
				                                                                whiteWash.GetComponent<MeshRenderer>().material.color.b,
				                                                                whiteWash.GetComponent<MeshRenderer>().material.color.a + myTime2);	
				isBlueFrie=true;				                
				Invoke("blueFrieF",2);
			}
		}
		
	}
	private void blueFrieF() {
		if(isBlueFrie) {
			blueFrie.SetActive(true);
			isBlueFrie=false;
		}                
	}
	private void OnTriggerEnter(Collider col) {
		if("火柴".Equals(name)) {
			
		}
	}

}

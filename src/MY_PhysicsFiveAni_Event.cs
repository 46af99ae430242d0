/*
 * Plays a staged smoke, stroke and color sequence through public calls. Start hides the smoke and
 * all four ChongCheng objects. XiQi, ShangSheng, baozha, ChuQi and falssss, called in that order,
 * pass a single active ChongCheng from index 0 to 3 and then switch it off. ShangSheng sets FaRed
 * and baozha clears it, and Update uses that flag to fade the four ShengJiang materials.
 */
using UnityEngine;

public class MY_PhysicsFiveAni_Event : MonoBehaviour
{
	/// <summary>
	/// 爆炸粒子
	/// </summary>
	public GameObject BaoZhaTeXiao;
	/// <summary>
	/// 爆炸粒子实例化位置
	/// </summary>
	public Transform BaoZhaTeXiaoPos;
	
	/// <summary>
	/// 黄色烟气
	/// </summary>
	public GameObject Yanwu1;
	/// <summary>
	/// 黑色烟雾
	/// </summary>
	public GameObject yanwu2;
	/// <summary>
	/// 白烟
	/// </summary>
	public GameObject yanwu3;
	/// <summary>
	/// 白烟
	/// </summary>
	public GameObject yanwu4;

	/// <summary>
	/// 升降器1
	/// </summary>
	public GameObject ShengJiang;
	/// <summary>
	/// 升降器2
	/// </summary>
	public GameObject ShengJiang2;
	/// <summary>
	/// 升降器3
	/// </summary>
	public GameObject ShengJiang3;
	/// <summary>
	/// 升降器4
	/// </summary>
	public GameObject ShengJiang4;

	/// <summary>
	/// 冲程器
	/// </summary>
	public GameObject[] ChongCheng;
	// Use this for initialization
	void Start () 
	{
		// Parenting makes the black smoke follow ShengJiang as it moves, even though it stays
		// hidden until XiQi.
		yanwu2.transform.parent = ShengJiang.transform;
		
		// ChongCheng needs at least four entries, since the later methods index 0 through 3.
		for (int i = 0; i < 4; i++) 
		{
			ChongCheng[i].SetActive (false);
		}
		
		Yanwu1.SetActive(false);	
		yanwu2.SetActive(false);
		yanwu3.SetActive(false);
		yanwu4.SetActive(false);
		
	}
	
	public float duration=1.0F;
	public float maximum = 200.0f;
	public float minimum;
	public bool FaRed;
	/// <summary>
	/// Blend factor for the lifters' color; Color.Lerp clamps it, so 0 gives white and 1 gives red.
	/// </summary>
	public float number = 0.0f;
	public float FaRed_time = 1;

	// Update is called once per frame
	void Update () 
	{
		if (FaRed) 
		{
			// At 0.5 per second the fade takes two seconds; at 60 fps each frame adds about
			// 0.0083.
			number += Time.deltaTime * 0.5f;
			ShengJiang.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			ShengJiang2.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			ShengJiang3.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			ShengJiang4.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			// The clamp runs after the color is set, but Lerp's own clamping hides the one-frame
			// overshoot.
			if (number >= 1)
			{
				number = 1;
			}
		}
		// FaRed does not change between the two checks, so exactly one branch runs each frame.
		if (!FaRed) 
		{
			number -= Time.deltaTime * 0.5f;
			ShengJiang.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			ShengJiang2.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			ShengJiang3.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			ShengJiang4.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.red, number);
			if (number <= 0)
			{
				number = 0;
			}
		}
	}
	

	//黄色烟气
	public void XiQi()
	{
		Yanwu1.SetActive(true);
		yanwu3.SetActive(false);
		yanwu2.SetActive(true);
		ChongCheng [0].SetActive (true);
		ChongCheng [3].SetActive (false);
	}
	
	//升高
	public void ShangSheng()
	{
		Yanwu1.SetActive(false);
		FaRed = true;
		ChongCheng [0].SetActive (false);
		ChongCheng [1].SetActive (true);
	}
	
	//爆炸
	public void baozha()
	{
		// The spawned copy is not parented and gets no rotation.
		Instantiate(BaoZhaTeXiao,BaoZhaTeXiaoPos.position,Quaternion.identity);
		yanwu2.SetActive(false);
		FaRed = false;
		ChongCheng [1].SetActive (false);
		ChongCheng [2].SetActive (true);
		yanwu4.SetActive(true);
	}
	
	//出气，白烟
	public void ChuQi()
	{
		yanwu3.SetActive(true);
		ChongCheng [2].SetActive (false);
		ChongCheng [3].SetActive (true);
	}
	
	//stop
	public void falssss()
	{
		// Requires an Animator on this object; clearing KaiShi ends the run and hides every smoke
		// object and the last ChongCheng stage.
		GetComponent<Animator>().SetBool("KaiShi", false);
		Yanwu1.SetActive(false);	
		yanwu2.SetActive(false);
		yanwu3.SetActive(false);
		ChongCheng [3].SetActive (false);
		yanwu4.SetActive(false);

	}
}

using UnityEngine;

public class MY_PhysicsFiveTeXiaoDestory : MonoBehaviour
{
	private float My_time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		My_time += Time.deltaTime;
		// Removes this object 1.8 s after it starts updating.
		if (My_time >= 1.8f)
		{
			Destroy (this.gameObject);
		}
	}
}

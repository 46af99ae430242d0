using UnityEngine;

public class F3DTrailExample : MonoBehaviour {
	
	public float Mult;
	public float TimeMult;

	Vector3 defaultPos;

	// Use this for initialization
	void Start () {
		defaultPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Circles defaultPos in the XZ plane with radius Mult, one lap every 2π/TimeMult seconds.
		transform.position = defaultPos + new Vector3(Mathf.Sin(Time.time * TimeMult) ,0f,Mathf.Cos(Time.time * TimeMult)) * Mult ;
	}
}

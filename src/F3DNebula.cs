using UnityEngine;

public class F3DNebula : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position -= Vector3.forward * Time.deltaTime * 1000f;
		// Past z -2150 it is recycled to +2150, with a fresh rotation and a scale of 200..799.
		if ( transform.position.z < -2150f)
		{

			Vector3 pos = transform.position;
			pos.z = 2150f;
			transform.position = pos;

			transform.rotation = (Random.rotation);
			transform.localScale = Vector3.one*Random.Range(200,800);
		}



	}
}

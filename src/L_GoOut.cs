using UnityEngine;

public class L_GoOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Quit button handler. Application.Quit is ignored when running inside the Unity editor.
    /// </summary>
    public void goOut()
    {
        Application.Quit();
    }
}

using UnityEngine;

public class F3DDummyEvent : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		// DontRequireReceiver lets children without OnSpawned pass silently, with no error.
		BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
	}	
}

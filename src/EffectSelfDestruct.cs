/*
 * Destroys its object after the attached ParticleSystem's duration, in seconds.
 */
using UnityEngine;

public class EffectSelfDestruct : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		ParticleSystem psc = (ParticleSystem) gameObject.GetComponent("ParticleSystem");
		Destroy (gameObject,psc.duration);
	}
	
}

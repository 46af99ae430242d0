/*
 * Clicking plays "attack" then queued "idle" on objectToAnimate; 0.4 seconds later it spawns
 * effectToPlay near that object and adds a component that destroys the spawned effect.
 */
using UnityEngine;
using System.Collections;

public class Button : MonoBehaviour {

	public Transform effectToPlay;
	public Transform objectToAnimate;

	void OnMouseDown () {
		StartCoroutine(PlayEffect());
	}

	IEnumerator PlayEffect()
	{
		objectToAnimate.GetComponent<Animation>().Play("attack");
		objectToAnimate.GetComponent<Animation>().PlayQueued("idle");

		yield return new WaitForSeconds(0.4f);

		float distance = -10f;
		// This is a local point 10 units back along the object's forward axis, scaled by its
		// transform, then shifted in world axes.
		Vector3 effectPos = objectToAnimate.TransformPoint (Vector3.forward * distance);
		effectPos.y += 1.2f;
		effectPos.x -= 1.5f;		
		Transform effect = Instantiate (effectToPlay,effectPos,Quaternion.identity);
		effect.gameObject.AddComponent<EffectSelfDestruct>();	
		
	}
}

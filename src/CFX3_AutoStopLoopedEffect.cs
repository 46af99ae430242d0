/*
 * Each enable restarts a countdown of effectDuration seconds; when it runs out, the particle
 * system and its children stop emitting and any CFX3_Demo_Translate on the object is disabled.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	private float timeLeft;
	
	private void OnEnable()
	{		
		timeLeft = effectDuration;
	}

	private void Update()
	{
		if (timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				CFX3_Demo_Translate translate = gameObject.GetComponent<CFX3_Demo_Translate>();
				if (translate != null)
					translate.enabled = false;
			}
		}
	}
}

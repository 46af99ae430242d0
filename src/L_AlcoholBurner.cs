/*
 * Each frame checks the static isControl flag; when it is set, hides the match, starts the
 * burner's particle emission and raises all_control.
 */
using UnityEngine;
using DG.Tweening;

public class L_AlcoholBurner : MonoBehaviour
{

    public GameObject match;
    public static bool isControl = false;
    public static bool all_control = false;

    public GameObject burnerObject;

	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
	    burner();
	}

    public void burner()
    {
        if (isControl==true)
        {
            match.SetActive(false);
            all_control = true;
            burnerObject.GetComponent<EllipsoidParticleEmitter>().emit = true;
            // Cleared so the switch happens once per request.
            isControl = false;
        }
    }
}

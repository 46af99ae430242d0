/*
 * While L_PlayAnimation.controlWaterDown is set, lowers one water body by shrinking its z scale
 * and easing it toward local y 0.0093, then fills a second body by growing its z scale; reaching
 * the fill target clears controlWaterDown, which halts both this script and L_WaterMove_C2.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class L_WaterDown : MonoBehaviour
{

    public GameObject water_Down;
    public GameObject water_Up;

    private float waterDscale;
    private float waterUpscale;

    public GameObject waterObj;

	// Use this for initialization
	void Start ()
	{
	    // Only the lower body's starting scale is read; waterUpscale starts at the float default
	    // of zero.
	    waterDscale = water_Down.transform.localScale.z;
	}

    // Update is called once per frame
	void Update ()
	{
	    if (L_PlayAnimation.controlWaterDown == true)
	    {
	        waterD();
	    }
	}

	private void waterD()
	{
	    if (waterDscale > 0.67f)
	    {
	            waterDscale -= Time.deltaTime * 0.08f;
		        water_Down.transform.localScale = new Vector3(water_Down.transform.localScale.x, water_Down.transform.localScale.y, waterDscale);
                water_Down.transform.localPosition = Vector3.MoveTowards(water_Down.transform.localPosition, new Vector3(water_Down.transform.localPosition.x, 0.0093f,
			    water_Down.transform.localPosition.z), 0.001f*Time.deltaTime);	      
	    }
        // Independent of the shrink test, so filling continues every frame once the body is near
        // height 0.0093.
        if (Vector3.Distance(water_Down.transform.localPosition, new Vector3(water_Down.transform.localPosition.x, 0.0093f,
                water_Down.transform.localPosition.z)) < 0.007f)
        {
            waterObj.SetActive(true);
            waterU();
        }
	}

	private void waterU()
	{
        // At 0.1 per second from zero, filling takes about 4.1 seconds to reach 0.41.
        if (waterUpscale<0.41f)
        {
            waterUpscale += 0.1f * Time.deltaTime;
            water_Up.transform.localScale = new Vector3(water_Up.transform.localScale.x, water_Up.transform.localScale.y, waterUpscale);        
            if (waterUpscale >= 0.41f)
            {
                waterObj.SetActive(false);
                L_PlayAnimation.controlWaterDown = false;
            } 	   
	    }
	}

    IEnumerator waitPlay(float time)
    {
        yield return new WaitForSeconds(time);
        waterU();  
    }
}

/*
 * Runs the fire and white smoke effects as a per-frame state machine driven by shared static
 * flags. Raising controlFrie shows the fire, drifts it toward frieMoveEnd and grows its particle
 * sizes until maxSize reaches 135; controlFrie_c then carries it into a shrinking phase that hides
 * the fire and raises controlredPhosphorus. Smoke grows while controlSomke is true and shrinks
 * whenever it is false, so other classes steer it through that flag.
 */
using UnityEngine;
using System.Collections;

public class L_FireChange : MonoBehaviour
{

    public GameObject frie;
    public GameObject frieMoveEnd;
    public GameObject whiteSmoke;

    public static bool controlFrie = false;

    /// <summary>
    /// True only between the fire reaching full size and shrinking to zero, so the shrink phase
    /// runs once per burn.
    /// </summary>
    private bool controlFrie_c = false;

    public static bool controlSomke=false;

    /// <summary>
    /// Set on burnout; L_PlayAnimation reads it to start the water stage.
    /// </summary>
    public static bool controlredPhosphorus = false;

    // Use this for initialization
    void Start ()
	{
		    
	}
	
	// Update is called once per frame
    void Update()
    {

        // Grow steps run before shrink steps, so when changeBigFrie ends its phase, shrinking
        // already begins in the same frame.
        changeBigFrie();
        changeBigSomke();
        changeSmallFrie();
        changeSmallSomke();
    }

    private void changeBigFrie()
    {
        if (controlFrie == true)
        {
            frie.SetActive(true);
            whiteSmoke.SetActive(true);
            frie.transform.position = Vector3.MoveTowards(frie.transform.position, frieMoveEnd.transform.position, 0.05f * Time.deltaTime);
            // Sizes grow by 30 per second, so from zero maxSize needs about 4.5 seconds to reach
            // 135; minSize can pass 125 by one frame's step.
            if (frie.GetComponent<EllipsoidParticleEmitter>().minSize < 125f)
            {
                frie.GetComponent<EllipsoidParticleEmitter>().minSize = frie.GetComponent<EllipsoidParticleEmitter>().minSize + 30f * Time.deltaTime;
            }
            if (frie.GetComponent<EllipsoidParticleEmitter>().maxSize < 135f)
            {
                frie.GetComponent<EllipsoidParticleEmitter>().maxSize = frie.GetComponent<EllipsoidParticleEmitter>().maxSize + 30f * Time.deltaTime;
            }

            // Reached on each frame of this phase; each coroutine sets controlSomke after half a
            // second, so smoke growth starts about 0.5 s after the fire appears.
            StartCoroutine(wait(0.5f));

            if (frie.GetComponent<EllipsoidParticleEmitter>().maxSize >= 135f)
            {
                controlFrie = false;
                controlFrie_c = true;
            }
        }
    }

    private void changeSmallFrie()
    {
        if (controlFrie == false && controlFrie_c == true)
        {
            // Shrinking at 35 per second, a minSize near 125 takes about 3.6 seconds to reach
            // zero.
            if (frie.GetComponent<EllipsoidParticleEmitter>().minSize > 0f)
            {
                frie.GetComponent<EllipsoidParticleEmitter>().minSize = frie.GetComponent<EllipsoidParticleEmitter>().minSize - 35f * Time.deltaTime;
            }
            if (frie.GetComponent<EllipsoidParticleEmitter>().maxSize > 0f)
            {
                frie.GetComponent<EllipsoidParticleEmitter>().maxSize = frie.GetComponent<EllipsoidParticleEmitter>().maxSize - 35f * Time.deltaTime;
            }
            // Completion keys on minSize only; maxSize can still be positive when the fire is
            // hidden.
            if (frie.GetComponent<EllipsoidParticleEmitter>().minSize <= 0f)
            {
                frie.SetActive(false);
                controlredPhosphorus = true;
                controlFrie_c = false;
            }
        }
    }

    private void changeBigSomke()
    {
        if (controlSomke == true)
        {
            if (whiteSmoke.GetComponent<EllipsoidParticleEmitter>().minSize < 130f)
            {
                whiteSmoke.GetComponent<EllipsoidParticleEmitter>().minSize = whiteSmoke.GetComponent<EllipsoidParticleEmitter>().minSize + 50f * Time.deltaTime;
            }
            if (whiteSmoke.GetComponent<EllipsoidParticleEmitter>().maxSize < 130f)
            {
                whiteSmoke.GetComponent<EllipsoidParticleEmitter>().maxSize = whiteSmoke.GetComponent<EllipsoidParticleEmitter>().maxSize + 50f * Time.deltaTime;
            }
        }
    }

    private void changeSmallSomke()
    {
        if (controlSomke == false)
        {
            if (whiteSmoke.GetComponent<EllipsoidParticleEmitter>().minSize > 0f)
            {
                whiteSmoke.GetComponent<EllipsoidParticleEmitter>().minSize = whiteSmoke.GetComponent<EllipsoidParticleEmitter>().minSize - 100f * Time.deltaTime;
            }
            if (whiteSmoke.GetComponent<EllipsoidParticleEmitter>().maxSize > 0f)
            {
                whiteSmoke.GetComponent<EllipsoidParticleEmitter>().maxSize = whiteSmoke.GetComponent<EllipsoidParticleEmitter>().maxSize - 100f * Time.deltaTime;
            }
        }
    }

    IEnumerator wait(float time)
    {
        yield return new WaitForSeconds(time);
        controlSomke = true;
    }
}

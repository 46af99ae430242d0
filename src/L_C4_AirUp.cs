/*
 * Runs a staged sequence once L_C4_MoveWater.isAirUp is set. After a 1.5 second countdown it shows
 * matchObject and frieObject and grows the emitter's sizes and upward velocity, hiding both when
 * the velocity reaches 50. It then moves suckerObject to a fixed local point, and finally shows
 * frostedGlassPlate and slides it toward its own target. Bool flags hand each stage to the next
 * inside one Update, so a stage can start in the same frame the previous one ends.
 */
using UnityEngine;
using System.Collections;

public class L_C4_AirUp : MonoBehaviour {
    //控制火苗的活动
    public GameObject matchObject;
    //火星粒子特效
    public GameObject frieObject;
    //其他烟雾特效
    public GameObject otherObject;
    //磨砂玻璃板
    public GameObject frostedGlassPlate;
    //吸盘
    public GameObject suckerObject;
    //控制粒子特效的展示
    private bool isFrie=false;
    //控制实验仪器的变化
    private bool isGlass =false;
    //控制其他特效的变化
    private bool isOther=false;
    //控制点燃火焰的播放
    private float number1=1.5f;
    /// <summary>
    /// isNun guards the countdown so that isFrie is raised only once.
    /// </summary>
    private bool isNun=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        airUp();

	}
    private void airUp() {
        if(L_C4_MoveWater.isAirUp) {
            if (isNun)
            {
                // With number1 at 1.5 and 60 frames per second, the countdown drops below zero
                // after about 90 frames.
                number1 -= Time.deltaTime;
                if (number1 < 0)
                {
                    isFrie = true;
                    isNun = false;
                }
            }
            if (isFrie) {
                matchObject.SetActive(true);
                frieObject.SetActive(true);
                // The sizes stop near 20 and 30, but the stage ends only on velocity: y rises 25
                // per second, so from a y of 0 it reaches 50 in about 2 seconds.
                if (frieObject.GetComponent<EllipsoidParticleEmitter>().minSize < 20)
                {
                    frieObject.GetComponent<EllipsoidParticleEmitter>().minSize += 15 * Time.deltaTime;
                }
                if (frieObject.GetComponent<EllipsoidParticleEmitter>().maxSize < 30)
                {
                    frieObject.GetComponent<EllipsoidParticleEmitter>().maxSize += 15 * Time.deltaTime;
                }
                if (frieObject.GetComponent<EllipsoidParticleEmitter>().localVelocity.y < 50)
                {
                    frieObject.GetComponent<EllipsoidParticleEmitter>().localVelocity = new Vector3(frieObject.GetComponent<EllipsoidParticleEmitter>().localVelocity.x,
                                                                                                     frieObject.GetComponent<EllipsoidParticleEmitter>().localVelocity.y + 25 * Time.deltaTime,
                                                                                                     frieObject.GetComponent<EllipsoidParticleEmitter>().localVelocity.z);
                }
                else
                {
                    matchObject.SetActive(false);
                    frieObject.SetActive(false);
                    isFrie = false;
                    isOther=true;
                }

            }
            if (isOther) {
                suckerObject.transform.localPosition = Vector3.MoveTowards(suckerObject.transform.localPosition,
                                                                              new Vector3(-0.133f, 0.279f, -0.01f),0.8f*Time.deltaTime);
                // isGlass is set within 0.1 of the target, and the glass stage then clears
                // isOther, so the sucker stops moving.
                if (Vector3.Distance(suckerObject.transform.localPosition, new Vector3(-0.133f, 0.279f, -0.01f)) < 0.1f)
                {
                    isGlass = true;
                }
            }
            if (isGlass) {
                isOther=false;
                frostedGlassPlate.SetActive(true);
                frostedGlassPlate.transform.localPosition = Vector3.MoveTowards(frostedGlassPlate.transform.localPosition, new Vector3(-0.2522f, 0.1499f, 0.0004f), 0.1f * Time.deltaTime);
                // The plate stops once within 0.1, so it can rest up to 0.1 short of the target
                // while staying active.
                if (Vector3.Distance(frostedGlassPlate.transform.localPosition, new Vector3(-0.2522f, 0.1499f, 0.0004f)) < 0.1f)
                {
                    isGlass = false;
                }
            }
        }
    }
    /// <summary>
    /// Once started, raises isFrie after time seconds.
    /// </summary>
    private IEnumerator C4_waitAir(float time)
    {
        yield return new WaitForSeconds(time);
        isFrie = true;
    }
}

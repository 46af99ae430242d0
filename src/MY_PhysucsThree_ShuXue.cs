/*
 * Cycles a lever demonstration through three stages selected by the statics Cont1, Cont2 and
 * Cont3, each split into steps by num, num2 or num3. In step 0 the stage waits 2 s, moves
 * dandufama to a fixed position and rotation, and eases GangGan toward a z angle for another 2 s.
 * Step 1 fades a hook from black to red, and step 2 blacks the hook and enables and plays an
 * Animator clip. Nothing in this class sets a step to 2. Ani1Fase, Ani2Fase and Ani3Fase disable
 * the Animator and pass to the next stage, with Ani3Fase returning to stage one with every step
 * and timer cleared.
 */
using UnityEngine;

using UnityEngine.UI;

public class MY_PhysucsThree_ShuXue : MonoBehaviour
{
    public float Speed;

    public float number;
    public float f1 = 0;
    public float f2 = 0;

    public float l1;
    public float l2;

    public GameObject gouzi1;
    public GameObject gouzi2;
    public GameObject gouzi3;
    public GameObject FaMa0;
    public GameObject FaMa1;
    public GameObject FaMa2;
    public GameObject FaMa3;
    public GameObject FaMa4;
    public GameObject GangGan;
    public GameObject dandufama;
    public GameObject Biao;
    public Transform pos15;
    public Transform pos20;
    public bool JinRuKaiGuan = false;
    public static bool Cont1 = false;
    public static bool Cont2 = false;
    public static bool Cont3 = false;
    public bool ShanSHuo = false;

    public static int num = 0;
    public static int num2 = 0;
    public static int num3 = 0;

    /// <summary>
    /// Lerp factor for the hook fade. At 0.5 per second the hook is fully red after 2 s, and
    /// Color.Lerp clamps it at 1 after that.
    /// </summary>
    public float Colornum = 0;

    /// <summary>
    /// Per-stage timers: stage one uses num1_time then num11_time, stage two uses _time then
    /// num2_time, and stage three uses num3_time then num4_time. Only Ani3Fase clears them.
    /// </summary>
    private float _time;
    private float num2_time;
    private float num3_time;
    private float num4_time;
    private float num1_time;
    private float num11_time;

    public bool ZhengFangXiang = false;
    public bool FuFangXiang = false;


    void Start()
    {
        FaMa0.SetActive(false);
        FaMa1.SetActive(false);
        FaMa2.SetActive(false);
        FaMa3.SetActive(false);
        FaMa4.SetActive(false);

        // Starts at stage one with the other stages off and every counter cleared, because the
        // statics keep their values from any earlier scene.
        Cont1 = true;
        Cont2 = false;
        Cont3 = false;
        num = 0;
        num2 = 0;
        num3 = 0;
    }

    private void Update()
    {
        if (Cont1 == true)
        {
            if (num == 0)
            {
                Biao.SetActive(false);
                num1_time += Time.deltaTime;
                if (num1_time >= 2)
                {
                    dandufama.transform.position = pos20.position;
                    dandufama.transform.localRotation = Quaternion.Euler(-71.2586f, 104.851f, -105.6427f);
                    // Lerping by deltaTime moves a fixed share of the remaining angle each frame.
                    // At 60 fps about 13% of it is left after the 2 s window, so GangGan
                    // approaches 20° without reaching it.
                    GangGan.transform.localRotation = Quaternion.Lerp(GangGan.transform.localRotation, Quaternion.Euler(0, 0, 20), Time.deltaTime);

                    num11_time += Time.deltaTime;
                    if (num11_time >= 2)
                    {
                        Colornum = 0;
                        num = 1;

                    }
                }

            }
            if (num == 1)
            {
                Colornum += Time.deltaTime * 0.5f;
                gouzi1.GetComponent<Renderer>().material.color = Color.Lerp(Color.black, Color.red, Colornum);
            }
            if (num == 2)
            {
                // Color.Lerp clamps t to 1, so a t of 10 yields plain black.
                gouzi1.GetComponent<Renderer>().material.color = Color.Lerp(Color.red, Color.black, 10);

                L_Hight.isHightClose = true;
                FaMa0.SetActive(true);
                FaMa1.SetActive(true);
                // Ani1Fase, Ani2Fase and Ani3Fase each switch the Animator off, so it is turned
                // back on before every play.
                this.transform.GetComponent<Animator>().enabled = true;
                this.transform.GetComponent<Animator>().Play("MY_PhysicsThree_Ani");
            }
        }

        if (Cont2 == true)
        {
            if (num2 == 0)
            {
                _time += Time.deltaTime;
                // Hides the weights that stage one showed.
                FaMa0.SetActive(false);
                FaMa1.SetActive(false);
                if (_time >= 2)
                {
                    dandufama.transform.position = pos15.position;
                    dandufama.transform.localRotation = Quaternion.Euler(284.5283f, 109.6072f, 249.7969f);
                    GangGan.transform.localRotation = Quaternion.Lerp(GangGan.transform.localRotation, Quaternion.Euler(0, 0, 15), Time.deltaTime);
                    num2_time += Time.deltaTime;
                    if (num2_time >= 2)
                    {
                        Colornum = 0;
                        num2 = 1;
                    }
                }

            }
            if (num2 == 1)
            {
                Colornum += Time.deltaTime * 0.5f;
                gouzi2.GetComponent<Renderer>().material.color = Color.Lerp(Color.black, Color.red, Colornum);
            }
            if (num2 == 2)
            {
                Colornum = 0;
                gouzi2.GetComponent<Renderer>().material.color = Color.Lerp(Color.red, Color.black, 10);
                this.transform.GetComponent<Animator>().enabled = true;
                this.transform.GetComponent<Animator>().Play("MY_PhysicsThree_Ani2");
            }
        }

        if (Cont3 == true)
        {
            if (num3 == 0)
            {
                num3_time += Time.deltaTime;
                FaMa2.SetActive(false);
                FaMa3.SetActive(false);
                FaMa4.SetActive(false);
                if (num3_time >= 2)
                {
                    // Stage three reuses stage one's position and rotation but eases GangGan
                    // toward 15°, as stage two does.
                    dandufama.transform.position = pos20.position;
                    dandufama.transform.localRotation = Quaternion.Euler(-71.2586f, 104.851f, -105.6427f);
                    GangGan.transform.localRotation = Quaternion.Lerp(GangGan.transform.localRotation, Quaternion.Euler(0, 0, 15), Time.deltaTime);

                    num4_time += Time.deltaTime;
                    if (num4_time >= 2)
                    {
                        Colornum = 0;
                        num3 = 1;
                    }
                }

            }

            if (num3 == 1)
            {
                Colornum += Time.deltaTime * 0.5f;
                gouzi3.GetComponent<Renderer>().material.color = Color.Lerp(Color.black, Color.red, Colornum);
            }
            if (num3 == 2)
            {
                Colornum = 0;
                gouzi3.GetComponent<Renderer>().material.color = Color.Lerp(Color.red, Color.black, 10);
                this.transform.GetComponent<Animator>().enabled = true;
                this.transform.GetComponent<Animator>().Play("MY_PhysicsThree_Ani3");
            }
        }
    }


    /// <summary>
    /// Disables the Animator and hands over to stage two. num stays at 2, but with Cont1 false,
    /// stage one's block no longer runs.
    /// </summary>
    public void Ani1Fase()
    {

        transform.GetComponent<Animator>().enabled = false;

        Cont2 = true;
        Cont1 = false;
    }
    public void Ani2Fase()
    {

        transform.GetComponent<Animator>().enabled = false;

        Cont3 = true;
        Cont2 = false;

    }
    /// <summary>
    /// Returns to stage one. Colornum is not cleared here, because each fade sets it to 0 before
    /// starting.
    /// </summary>
    public void Ani3Fase()
    {
        transform.GetComponent<Animator>().enabled = false;
        Cont3 = false;
        Cont1 = true;

        num = 0;
        num2 = 0;
        num3 = 0;

        _time = 0;
        num2_time = 0;
        num3_time = 0;
        num4_time = 0;
        num1_time = 0;
        num11_time = 0;
    }


    /// <summary>
    /// Sets the Animator bool Ani1 to false.
    /// </summary>
    public void GuanBi()
    {
        transform.GetComponent<Animator>().SetBool("Ani1", false);
    }
}

using System;
using HighlightingSystem;
using UnityEngine;
using Xunit;

/// <summary>Physics lessons P6–P14 and their hints (J10–J18), each started by a tap through the
/// AR camera.</summary>
public class PhysicsTests
{
    public PhysicsTests() { Stage.Reset(); }

    /// <summary>The camera, the hint script and the part to tap.</summary>
    private static GameObject Lesson(string part)
    {
        Stage.ArCamera();
        Stage.Add<L_Hight>("hight");
        return Stage.Solid(part, null, 0, 0, 10);
    }

    private static GameObject Anim(string name)
    {
        return Stage.Add<Animator>(name).gameObject;
    }

    private static GameObject At(float x, float y = 0, float z = 0) { return Stage.Make("point", null, x, y, z); }

    [Fact]
    public void P6_TheRingSinksTheIron_ShowsTheReadings_RunsTheSpringThenTheBlock()
    {
        GameObject ring = Lesson("P6_圆环");
        L_P6_MoveSpring spring = Stage.Add<L_P6_MoveSpring>("spring");
        spring.ironObject = At(0, 0.02f);
        spring.ironEndObject = At(0);
        spring.ironEndObject2 = At(0, 0.01f);
        spring.springObject = At(1);
        spring.springEndMove1 = At(1, 0.05f);
        spring.springEndMove2 = At(1, 0.1f);
        spring.springEndMove3 = At(1, 0.05f);
        spring.scaleObject1 = Stage.Make("scale1");
        spring.scaleObject2 = Stage.Make("scale2");
        spring.waterObject1 = Stage.Make("water1");
        spring.waterObject2 = Stage.Make("water2");
        L_P6_MoveSpringBlock block = Stage.Add<L_P6_MoveSpringBlock>("block");
        block.blockObject = At(2);
        block.cleckObject = At(3);
        block.cleckPosition1 = At(3, 0.01f);
        block.cleckPosition2 = At(3, 0.02f);
        block.springMove1 = At(2, 0.05f);
        block.springMove2 = At(2, 0.1f);
        block.springMove3 = At(2, 0.05f);
        block.scaleObject_b1 = Stage.Make("scale_b1");
        block.scaleObject_b2 = Stage.Make("scale_b2");
        block.waterObject_b1 = Stage.Make("water_b1");
        block.waterObject_b2 = Stage.Make("water_b2");
        block.ringObject = Stage.Add<CompoundObjectController>("ring").gameObject;
        block.ringObject.AddComponent<Highlighter>();
        block.ringObject.GetComponent<CompoundObjectController>().enabled = block.ringObject.GetComponent<Highlighter>().enabled = false;
        foreach (GameObject shown in new[] { spring.scaleObject1, spring.scaleObject2, spring.waterObject1, spring.waterObject2, block.scaleObject_b1, block.scaleObject_b2, block.waterObject_b1, block.waterObject_b2 }) shown.SetActive(false);
        Highlighter.flashing = true;
        Player.Frame(0.02f);

        Stage.Touch(ring);
        Stage.Run(0.9f);
        Assert.False(spring.scaleObject1.activeSelf);
        Assert.False(Highlighter.flashing);
        Assert.True(Stage.RunUntil(() => spring.scaleObject1.activeSelf, 0.2f));
        float shown1 = Time.time;
        Assert.True(spring.waterObject1.activeSelf);
        Assert.True(Stage.RunUntil(() => !spring.scaleObject1.activeSelf, 4));
        Assert.Equal(3f, Time.time - shown1, 1);

        float highest = 0;
        Assert.True(Stage.RunUntil(() => { highest = Math.Max(highest, spring.springObject.transform.localPosition.y); return spring.scaleObject2.activeSelf; }, 3));
        Assert.True(highest > 0.08f);
        Assert.Equal(0.01f, spring.ironObject.transform.localPosition.y, 2);
        Assert.True(Stage.RunUntil(() => L_P6_MoveSpringBlock.isControlCleck, 4));
        Assert.Equal(0, spring.springObject.transform.localPosition.y);

        highest = 0;
        Assert.True(Stage.RunUntil(() => { highest = Math.Max(highest, block.blockObject.transform.localPosition.y); return block.scaleObject_b2.activeSelf; }, 6));
        Assert.True(highest > 0.08f);
        Assert.True(Stage.RunUntil(() => Highlighter.flashing, 3));
        Assert.Equal(0, block.blockObject.transform.localPosition.y);
        Assert.Equal(0.02f, block.cleckObject.transform.localPosition.y, 4);
        Assert.False(block.scaleObject_b2.activeSelf);
        Assert.True(block.ringObject.GetComponent<CompoundObjectController>().enabled && block.ringObject.GetComponent<Highlighter>().enabled);
    }

    [Fact]
    public void P6_TheScalePlaysItsClipOnlyForTheIronBlockEnteringAndLeaving()
    {
        L_P6_OnTriggerEnter scale = Stage.Solid("scale").AddComponent<L_P6_OnTriggerEnter>();
        scale.GetComponent<Collider>().isTrigger = true;
        scale.animObject = Anim("anim");
        GameObject wood = Stage.Solid("木块", null, 5), iron = Stage.Solid("铁块", null, 5);
        wood.transform.position = Vector3.zero;
        Player.Frame(0.02f);
        Assert.False(Stage.Playing(scale.animObject, "L_Anim_p6"));
        iron.transform.position = Vector3.zero;
        Player.Frame(0.02f);
        Assert.True(Stage.Playing(scale.animObject, "L_Anim_p6"));
        iron.transform.position = new Vector3(5, 0, 0);
        Player.Frame(0.02f);
        Assert.True(Stage.Playing(scale.animObject, "null"));
    }

    [Fact]
    public void P7_TheHandStartsTheClip_ItsEventsSetSpeedAndLayers()
    {
        GameObject part = Lesson("P7_手");
        L_P7_Animation hand = Stage.Add<L_P7_Animation>("p7");
        hand.animObject = Anim("anim");
        hand.handObject = Stage.Make("hand");
        Animator anim = hand.animObject.GetComponent<Animator>();
        Stage.Touch(part);
        Assert.True(Stage.Playing(hand.animObject, "null") && anim.GetBool("isControl_1"));

        L_P7_Animation.isControl = true;
        hand.SendMessage("stop1");
        Assert.Equal(1f, anim.speed);
        L_P7_Animation.isControl = false;
        hand.SendMessage("stop1");
        Assert.Equal(0.5f, anim.speed);
        hand.SendMessage("hand");
        Assert.Equal(5, hand.handObject.layer);
        hand.SendMessage("stop2");
        Assert.Equal(1f, anim.speed);
        Stage.Run(0.96f);
        Assert.Equal(5, hand.handObject.layer);
        Stage.Run(0.1f);
        Assert.Equal(0, hand.handObject.layer);
        Assert.True(Stage.Playing(hand.animObject, "null_1") && Highlighter.flashing);
    }

    [Fact]
    public void P8_TheButtonRunsFiveStagesShowingOnlyTheirLinePair()
    {
        GameObject part = Lesson("P8_按钮");
        L_P8_Control p8 = Stage.Add<L_P8_Control>("p8");
        p8.animOnject = Anim("anim");
        p8.linRight = new GameObject[5];
        p8.linLeft = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            p8.linRight[i] = Stage.Make("right" + i);
            p8.linLeft[i] = Stage.Make("left" + i);
        }
        Stage.Touch(part);
        for (int stage = 0; stage < 5; stage++)
        {
            Assert.True(Stage.RunUntil(() => Stage.Playing(p8.animOnject, "L_P8_Anim" + "ABCDE"[stage]), 4.1f));
            Stage.Run(3.8f);
            Assert.Equal(stage, p8.animOnject.GetComponent<Animator>().GetInteger("numberControl"));
            for (int i = 0; i < 5; i++) Assert.True(p8.linRight[i].activeSelf == (i == stage) && p8.linLeft[i].activeSelf == (i == stage));
        }
        Stage.Run(0.3f);
        Assert.Equal(5, p8.animOnject.GetComponent<Animator>().GetInteger("numberControl"));
        Assert.True(Highlighter.flashing);
        Assert.False(L_P8_Control.isControlA);
        Stage.Run(5);
        Assert.True(p8.linRight[4].activeSelf);
    }
}

using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using Xunit;

/// <summary>Chemistry lessons C1–C6 (J4–J9), each started by a tap through the AR camera.</summary>
public class ChemistryTests
{
    public ChemistryTests() { Stage.Reset(); }

    private sealed class C1
    {
        public GameObject target, match, burner, mercury, thermometer, water, bubbles, drops;
    }

    /// <summary>Lesson C1 as its scene holds it: the apparatus on the image target.</summary>
    private static C1 BuildC1()
    {
        C1 c = new C1();
        Stage.ArCamera();
        GameObject prefabs = Stage.Prefabs();
        c.target = Stage.Make("ImageTarget_C1");
        c.target.AddComponent<ImageTargetBehaviour>();
        c.target.AddComponent<DefaultTrackableEventHandler>();
        c.match = Stage.Solid("C1_火柴", c.target, 0, 0, 10);
        c.burner = Stage.Make("burner", c.target, 3, -3, 10);
        c.burner.AddComponent<EllipsoidParticleEmitter>();
        L_AlcoholBurner burner = c.burner.AddComponent<L_AlcoholBurner>();
        burner.match = c.match;
        burner.burnerObject = c.burner;

        c.mercury = Stage.Make("mercury", c.target, -3, 0, 10);
        c.thermometer = Stage.Make("thermometer", c.target);
        c.thermometer.AddComponent<Animator>();
        L_Thermometer thermometer = c.thermometer.AddComponent<L_Thermometer>();
        thermometer.temperatureObject = c.mercury;
        thermometer.tempPosEnd = Stage.Make("mercuryEnd", c.target, -3, 1, 10);
        thermometer.temperatureSpeed = 0.5f;
        thermometer.tempAnimator = c.thermometer;

        // Bubbles rise: their parent turns local z up.
        c.bubbles = Stage.Make("bubbles", c.target);
        c.bubbles.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        GameObject bubble = Stage.Solid("bubble", prefabs, 0, 0, 0, 0.2f);
        L_AirBubble air = bubble.AddComponent<L_AirBubble>();
        air.numberDown = 0.5f;
        air.numberUp = 1.5f;
        L_Bubble spawner = Stage.Add<L_Bubble>("flask", c.target);
        spawner.transform.localPosition = new Vector3(5, 0, 20);
        spawner.preb = bubble;
        spawner.parentObject = c.bubbles;
        spawner.randomNumberMin = -0.2f;
        spawner.randomNumberMax = 0.2f;

        c.drops = Stage.Make("drops", c.target);
        GameObject drop = Stage.Solid("drop", prefabs, 0, 0, 0, 0.2f);
        drop.AddComponent<L_DropOfWaterFlow>().speed = 1;
        L_DropOfWater dropper = Stage.Add<L_DropOfWater>("condenser", c.target);
        dropper.transform.localPosition = new Vector3(5, 6, 20);
        dropper.prebabDropWater = drop;
        dropper.DropWaterParent = c.drops;

        c.water = Stage.Make("water", c.target, -5, 0, 20);
        c.water.AddComponent<L_WaterMove_C1>().waterPoint = new[] { Stage.Make("p1", c.target, -5, 10, 20), Stage.Make("p2", c.target, -25, 10, 20) };

        GameObject beaker = Stage.Solid("beaker", c.target, 5, 3, 20, 2);
        beaker.AddComponent<L_OnTriggerEnter>();
        beaker.GetComponent<Collider>().isTrigger = true;
        Player.Frame(0.02f);
        c.target.GetComponent<ImageTargetBehaviour>().OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
        return c;
    }

    [Fact]
    public void C1_TapOnTheMatchLightsTheBurnerHeatsTheThermometerAndBoils()
    {
        C1 c = BuildC1();
        Stage.Click(c.match);
        Assert.False(c.match.activeSelf);
        Assert.True(c.burner.GetComponent<EllipsoidParticleEmitter>().emit);

        Vector3 start = c.mercury.transform.localPosition;
        Stage.Run(2.8f);
        Assert.Equal(start, c.mercury.transform.localPosition);
        Stage.Run(0.5f);
        Assert.True(c.mercury.transform.localPosition.y > start.y);
        Assert.True(Stage.Playing(c.thermometer, "wenduji"));

        Assert.True(Stage.RunUntil(() => c.bubbles.transform.childCount > 0, 3));
        Assert.True(Stage.RunUntil(() => c.drops.transform.childCount > 0, 3));
        Vector3 water = c.water.transform.position;
        Stage.Run(1.2f);
        Assert.NotEqual(water, c.water.transform.position);
    }

    private sealed class C2
    {
        public GameObject match, frie, smoke, pinchCock, waterLeft, waterDown, waterUp, waterObj, flow, waterFlow, last;
        public L_ControlUI_C2 ui;
    }

    private static C2 BuildC2()
    {
        C2 c = new C2();
        Stage.ArCamera();
        c.match = Stage.Solid("C2_火柴", null, 0, 0, 10);
        c.ui = Stage.Add<L_ControlUI_C2>("ui");
        c.frie = Stage.Make("frie");
        c.frie.AddComponent<EllipsoidParticleEmitter>();
        c.smoke = Stage.Make("smoke");
        c.smoke.AddComponent<EllipsoidParticleEmitter>();
        L_FireChange fire = Stage.Add<L_FireChange>("fire");
        fire.frie = c.frie;
        fire.frieMoveEnd = Stage.Make("frieEnd", null, 0, 1, 0);
        fire.whiteSmoke = c.smoke;

        c.pinchCock = Stage.Make("pinchCock");
        c.pinchCock.AddComponent<Animator>();
        c.waterLeft = Stage.Make("water_Left");
        c.waterLeft.SetActive(false);
        L_PlayAnimation play = Stage.Add<L_PlayAnimation>("play");
        play.pinchCock = c.pinchCock;
        play.water_Left = c.waterLeft;

        c.waterDown = Stage.Make("water_Down", null, 0, 0.01f, 0);
        c.waterUp = Stage.Make("water_Up");
        c.waterUp.transform.localScale = new Vector3(1, 1, 0);
        c.waterObj = Stage.Make("waterObj");
        c.waterObj.SetActive(false);
        L_WaterDown down = Stage.Add<L_WaterDown>("down");
        down.water_Down = c.waterDown;
        down.water_Up = c.waterUp;
        down.waterObj = c.waterObj;

        c.waterFlow = Stage.Make("waterFlow");
        c.waterFlow.SetActive(false);
        c.last = Stage.Make("point2", null, 200, 0, 0);
        L_WaterMove_C2 flow = Stage.Add<L_WaterMove_C2>("flow");
        flow.pointList = new[] { Stage.Make("point1", null, 100, 0, 0), c.last };
        flow.waterFlow = c.waterFlow;
        c.flow = flow.gameObject;
        Player.Frame(0.02f);
        return c;
    }

    [Fact]
    public void C2_TapOnTheMatchBurnsThePhosphorusAndTheWaterFlowsIn()
    {
        C2 c = BuildC2();
        Stage.Touch(c.match);
        EllipsoidParticleEmitter flame = c.frie.GetComponent<EllipsoidParticleEmitter>(), smoke = c.smoke.GetComponent<EllipsoidParticleEmitter>();
        Assert.True(Stage.RunUntil(() => !L_FireChange.controlFrie, 5));
        Assert.True(flame.maxSize > 130 && smoke.minSize > 100);
        Assert.True(Stage.RunUntil(() => !c.frie.activeSelf, 5));
        Stage.Run(0.1f);
        Assert.True(Stage.Playing(c.pinchCock, "posphor"));
        Assert.True(c.waterLeft.activeSelf);

        Assert.True(Stage.RunUntil(() => c.waterFlow.activeSelf, 2));
        Assert.Equal(c.last.transform.position, c.flow.transform.position);
        Assert.True(Stage.RunUntil(() => !L_PlayAnimation.controlWaterDown, 6));
        Assert.True(c.waterDown.transform.localScale.z < 0.7f);
        Assert.True(c.waterUp.transform.localScale.z >= 0.41f);
        Assert.Equal(0, smoke.minSize, 0);

        L_FireChange.controlFrie = L_FireChange.controlSomke = L_PlayAnimation.controlWaterDown = L_FireChange.controlredPhosphorus = true;
        c.ui.resetChemisitonTwo();
        Assert.False(L_FireChange.controlFrie || L_FireChange.controlSomke || L_PlayAnimation.controlWaterDown || L_FireChange.controlredPhosphorus);
        Assert.Equal("DistilledWater", Application.loadedLevelName);
    }
}

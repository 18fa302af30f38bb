// The driving jobs (lights, wipers, horn, engine, gauges, radio, cameras, trailer, factory, wheels,
// water), through the ingame scene as the example builds it.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : GameTest
{
    /// <summary>
    /// Every test begins in a freshly loaded ingame scene, one simulated second in.
    /// </summary>
    public DrivingTests() { Run("load ingame", "wait 1"); }

    /// <summary>
    /// Drops the sprite name's first three characters; asserts compare the rest, such as
    /// LeftFlashButtonSelect.
    /// </summary>
    static string Sprite(string name) { return Get<Image>(name).sprite.name.Substring(3); }
    static float Z(string name) { return Obj(name).transform.localEulerAngles.z; }
    static SmoothFollowData Preset { get { return Get<SmoothFollow>("FollowCamera").nowFollowData; } }
    /// <summary>
    /// A radio bar's height is the y of its RectTransform sizeDelta.
    /// </summary>
    static float Bar(int i) { return ((RectTransform)Obj("Bar" + i).transform).sizeDelta.y; }

    /// <summary>
    /// Checks the left back light, its indicator colour and the button sprite together.
    /// </summary>
    static void Left(bool on, Color ui, string sprite)
    {
        Assert.Equal(on, Active("LeftBackLight"));
        Assert.Equal(ui, Get<Image>("LeftFlashUiLight").color);
        Assert.Equal("LeftFlashButton" + sprite, Sprite("LeftFlashButton"));
    }

    [Fact]
    public void LeftSignalBlinksAndSameButtonStops()
    {
        Run("click LeftFlashButton", "wait 0.1");
        Left(true, Color.green, "Select");
        Assert.Equal(1f, Get<AudioSource>("flashSound").volume);
        // At 0.6 s after the click the blink is in its off phase; the second click stops it, and
        // 1.5 s later the light is still off and the flash sound muted.
        Run("wait 0.5");
        Left(false, Color.white, "Normal");
        Run("click LeftFlashButton", "wait 1.5");
        Assert.False(Active("LeftBackLight"));
        Assert.Equal(0f, Get<AudioSource>("flashSound").volume);
    }

    [Fact]
    public void OtherSignalSwitchesOver()
    {
        Run("click LeftFlashButton", "wait 0.1", "click TwoFlashButton", "wait 0.1");
        Assert.True(Active("LeftBackLight") && Active("RightBackLight"));
        Assert.Equal("TwoFlashButtonSelect", Sprite("TwoFlashButton"));
        Run("click RightFlashButton", "wait 0.1");
        Left(false, Color.white, "Normal");
        Assert.True(Active("RightBackLight"));
    }

    [Fact]
    public void WipersSwingUntilOff()
    {
        // The blade reads 84° at 1 s and 42° half a second later, so it is swinging; switched off,
        // it is back at 0 within 1.1 s.
        Run("click WiperButton", "wait 1");
        Assert.Equal(84f, Z("SwperLeft"), 1);
        Run("wait 0.5");
        Assert.Equal(42f, Z("SwperLeft"), 1);
        Run("click WiperButton", "wait 1.1");
        Assert.Equal(0f, Z("SwperLeft"), 1);
    }

    [Fact]
    public void HeadlightsCycleAndWrap()
    {
        // Three clicks go near, far, then off.
        Run("click CarLightButton");
        Assert.True(Active("NearLight") && Get<Image>("NearUiLight").color == Color.green);
        Assert.Equal("CarLightButtonNear", Sprite("CarLightButton"));
        Run("click CarLightButton");
        Assert.True(!Active("NearLight") && Active("FarLight") && Get<Image>("FarUiLight").color == Color.green);
        Run("click CarLightButton");
        Assert.False(Active("NearLight") || Active("FarLight"));
        Assert.Equal(1f, Get<Image>("NoLightUi").color.a);
        Assert.Equal("CarLightButtonOff", Sprite("CarLightButton"));
    }

    [Fact]
    public void HornPlaysTheSiren()
    {
        // Run returns the printed output.
        Assert.Contains("sound: TruckSiren", Run("click TrumpetButton"));
    }

    [Fact]
    public void EngineButtonToggles()
    {
        // The scene starts with the engine running, so the first click stops it.
        Assert.Contains("engine stopped", Run("click EngineButton", "wait 0.1"));
        Assert.Equal("EngineButtonNormal", Sprite("EngineButton"));
        Assert.Contains("engine started", Run("click EngineButton", "wait 0.1"));
        Assert.Equal("EngineButtonSelect", Sprite("EngineButton"));
    }

    [Fact]
    public void DashboardSpeedSteeringReverse()
    {
        Run("axis Vertical 1", "wait 3");
        float speed = CarParkGameRule.single.userCar.speed;
        // Labels show int(speed × 2.5) and the needle turns −3.4375° per unit of speed: a speed of
        // 20 gives 50 and −68.75°.
        Assert.Equal((int)(speed * 2.5f) + "KM/H", Get<Text>("MobileCarControl(Clone)/SpeedText").text);
        Assert.Equal((int)(speed * 2.5f) + "km/h", Get<Text>("Dashboard/SpeedText").text);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, speed * -3.4375f), Obj("SpeedArrow").transform.localRotation) < 0.1f);
        // 356° to 359° is −4° to −1° read in the 0–360 range.
        Assert.InRange(Z("WaterArrow"), 356f, 359f);
        Run("axis Horizontal 1", "wait 1");
        // 300° is −60° read in the 0–360 range.
        Assert.Equal(300f, Z("SteeringWheel"), 1);
        // A −1 multiplier selects reverse, shown as R with the reversing light on.
        Run("set CarRunDir DpadAxis.AxisMultiplier -1", "wait 0.1");
        Assert.Equal("R", Get<Text>("Dashboard/DirText").text);
        Assert.True(Active("BackRunLight"));
        Assert.Contains("play BackwardSound", Run("axis Vertical -1", "wait 0.1"));
        Assert.True(Active("BreakLight"));
    }

    [Fact]
    public void BrakeSoundOncePerStopReArms()
    {
        // Holding Jump from rest is silent; each pass drives 1 s then brakes 3 s and must play the
        // brake sound exactly once, so the second pass proves that releasing Jump re-arms it.
        Assert.DoesNotContain("BreakSound", Run("axis Jump 1", "wait 1"));
        for (int stop = 0; stop < 2; stop++)
            Assert.Single(Regex.Matches(Run("axis Jump 0", "axis Vertical 1", "wait 1", "axis Vertical 0", "axis Jump 1", "wait 3"), "play BreakSound"));
    }

    [Fact]
    public void TrailerCopiesLights()
    {
        // The trailer's lights follow the truck's.
        Run("click LeftFlashButton", "set CarRunDir DpadAxis.AxisMultiplier -1", "axis Vertical -1", "wait 0.1");
        Assert.True(Active("LeftLight") && Active("ReverseLight") && Active("StopLight"));
        Assert.False(Active("RightLight"));
    }

    [Fact]
    public void NoTrailerStillWorks()
    {
        // Without the trailer link, the hazard lights only the truck and records no error.
        Get<PartyBus>("Truck").nowConnetBody = null;
        Run("click TwoFlashButton", "wait 0.1");
        Assert.True(Active("LeftBackLight"));
        Assert.False(Active("LeftLight"));
        Assert.Empty(PlayerLoop.errors);
    }

    [Fact]
    public void HardHitShakesSoftDoesNot()
    {
        // A collision given 3 leaves the camera still, one given 6 shakes it, and 0.5 s later it
        // is back in place.
        Vector3 still = Obj("FollowCamera").transform.position;
        Assert.DoesNotContain("Shake", Run("collide Truck 3", "wait 0.1"));
        Assert.Equal(still, Obj("FollowCamera").transform.position);
        Assert.Contains("Shake", Run("collide Truck 6", "wait 0.1"));
        Assert.NotEqual(still, Obj("FollowCamera").transform.position);
        Run("wait 0.5");
        Assert.Equal(still, Obj("FollowCamera").transform.position);
    }

    [Fact]
    public void OnlyChosenSchemeOn()
    {
        GameObject[] schemes = Get<CarControlUI>("CarControlUI").contrls;
        // Only the chosen scheme of the three stays active, whether picked by call or by context
        // menu.
        Run("call CarControlUI CarControlUI.ChangeCtrl 1");
        Assert.Equal(new[] { false, true, false }, schemes.Select(c => c.activeSelf));
        Run("menu CarControlUI CarControlUI ChangeTo3");
        Assert.Equal(new[] { false, false, true }, schemes.Select(c => c.activeSelf));
    }

    [Fact]
    public void RadioAnimatesUnlessMusicOff()
    {
        // Keeps each bar's peak over about 1 s of 0.034 s steps; with MusicVolume saved as 0 and a
        // reload, every bar stays at 0.
        float[] most = new float[4];
        for (int f = 0; f < 30; f++, Run("wait 0.034"))
            for (int i = 0; i < 4; i++) most[i] = Mathf.Max(most[i], Bar(i));
        Assert.All(most, h => Assert.InRange(h, 45f, 112f));
        Run("pref MusicVolume 0", "load ingame", "wait 1");
        Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(0f, Bar(i)));
    }

    [Fact]
    public void RearZoneTurnsCarBack()
    {
        // The rear zone alone leaves the yaw offset at 0; the next camera is CarBack at −45°, a
        // 315° camera yaw, and leaving the zone restores 0.
        Run("trigger enter UseCarBackCameraTrigger ParkCube", "wait 0.1");
        Assert.Equal(0f, Preset.angleOffset.y);
        Run("call CarParkGameRule CarParkGameRule.CameraNextChange", "wait 0.1");
        Assert.Equal("CarBack", Preset.name);
        Assert.Equal(-45f, Preset.angleOffset.y);
        Assert.Equal(315f, Obj("FollowCamera").transform.eulerAngles.y, 1);
        Run("trigger exit UseCarBackCameraTrigger ParkCube", "wait 0.1");
        Assert.Equal(0f, Preset.angleOffset.y);
    }

    [Fact]
    public void BarrierShowsAwayFromWall()
    {
        // The barrier starts hidden and appears after 1 s of reversing.
        Assert.False(Active("Barrier"));
        Run("axis Vertical -1", "wait 1");
        Assert.True(Active("Barrier"));
    }

    [Fact]
    public void OverrideAndCopyPreset()
    {
        // A distance of 5 puts the camera at (0, 2, −5); the context menu then copies the CarBack
        // preset, and NotSame proves it is a copy, not the live preset.
        Run("call OverrideLanvozaCamera OverrideLanvozaCamera.OverrideTargetData FollowCamera", "wait 0.1");
        Assert.Equal(5f, Preset.distance);
        Assert.Equal(new Vector3(0, 2, -5), Obj("FollowCamera").transform.position);
        Assert.Equal(5f, Obj("FollowCamera").transform.eulerAngles.x, 1);
        Run("call CarParkGameRule CarParkGameRule.CameraNextChange", "menu OverrideLanvozaCamera OverrideLanvozaCamera 获取当前的摄像机信息");
        OverrideLanvozaCamera lanvoza = Get<OverrideLanvozaCamera>("OverrideLanvozaCamera");
        Assert.Equal("CarBack", lanvoza.cameraName);
        Assert.Equal(10f, lanvoza.cameraData.distance);
        Assert.NotSame(Preset, lanvoza.cameraData);
    }

    [Fact]
    public void FactoryEntrance()
    {
        // Entering sets camera 1, shows the panel and records the factory; re-entering keeps
        // camera 1 rather than advancing it.
        Run("trigger enter BusEnter ParkCube");
        Assert.Equal(1, CarParkGameRule.single.nowCameraIndex);
        Assert.True(Active("FactoryPanel"));
        Assert.Same(Get<FactoryPoint>("FactoryPoint"), XModeManager.instance.nowFactory);
        Run("trigger exit BusEnter ParkCube");
        Assert.False(Active("FactoryPanel"));
        Run("trigger enter BusEnter ParkCube");
        Assert.Equal(1, CarParkGameRule.single.nowCameraIndex);
    }

    [Fact]
    public void WheelMountedOnce()
    {
        const string call = "call PartyBusWheelChanger PartyBusWheelChanger.";
        Transform changer = Obj("PartyBusWheelChanger").transform;
        // Mounting Wheel_2 twice leaves one child, the same instance; the unknown Wheel_7 only
        // logs and keeps that wheel.
        Assert.Equal("Wheel_0", Run(call + "ResourceName").Trim());
        Run(call + "UpdateWheel Wheel_2");
        Assert.Equal(1, changer.childCount);
        Transform wheel = changer.GetChild(0);
        Assert.Equal("Wheel_2", wheel.name);
        Run(call + "UpdateWheel Wheel_2");
        Assert.Contains("Can not fint target wheel :Wheel_7", Run(call + "UpdateWheel Wheel_7"));
        Assert.Equal(1, changer.childCount);
        Assert.Same(wheel, changer.GetChild(0));
    }

    [Fact]
    public void WaterKeywordsAndMaterial()
    {
        // Each toggle prints its shader keyword.
        Assert.Contains("shader keyword on: WATER_VERTEX_DISPLACEMENT_OFF", Run("set Water Displace.enabled false"));
        Assert.Contains("shader keyword on: WATER_VERTEX_DISPLACEMENT_ON", Run("set Water Displace.enabled true"));
        Material material = Get<Renderer>("Water").sharedMaterial;
        Assert.Equal("(0, -1, 0, 0)", material.GetVector("_WorldLightDir").ToString());
        // Each offset wraps factor × t into [0, 1): if t is 0.1, 19t = 1.9 gives 0.9 and −16t =
        // −1.6 gives 0.4; strings are compared so the printed rounding matches.
        float t = Time.time / 20 * 0.063f;
        Assert.Equal(new Vector4(Mathf.Repeat(19 * t, 1), Mathf.Repeat(9 * t, 1), Mathf.Repeat(-16 * t, 1), Mathf.Repeat(-7 * t, 1)).ToString(), material.GetVector("_WaveOffset").ToString());
    }

    [Fact]
    public void DelayDestroyAndNoAdDialog()
    {
        // The delayed object is gone after 2.1 s, so the lookup throws; the OK button hides the
        // no-ad dialog again.
        Assert.True(Obj("DelayDistroy"));
        Run("wait 2.1");
        Assert.Throws<System.ArgumentException>(() => Obj("DelayDistroy"));
        Assert.False(Active("noad_dialog"));
        Obj("noad_dialog").SetActive(true);
        Run("click Okbutton");
        Assert.False(Active("noad_dialog"));
    }

}

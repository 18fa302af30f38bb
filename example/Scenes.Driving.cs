// The ingame scene's driving part (rule and follow camera, truck and trailer, control schemes,
// zones, factory, wheels, water, dialogs) and its prefabs, as the editor would have laid them out.
using System.Collections.Generic;
using CnControls;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static partial class Scenes
{
    static partial void DrivingPrefabs()
    {
        // Each registration pairs a resource path with a lambda that builds that prefab's object
        // tree.
        Resources.Register("MobileCarControl", () =>
        {
            TruckUi ui = Make.Add<TruckUi>("MobileCarControl");
            Transform t = ui.transform;
            // State icons load from the name plus each state, for example UI/TwoFlashButtonNormal
            // and UI/TwoFlashButtonSelect; the car light button has three states.
            ui.twoFlashButton = TwoState("TwoFlashButton", t, "Normal", "Select");
            ui.leftFlashButton = TwoState("LeftFlashButton", t, "Normal", "Select");
            ui.rightFlashButton = TwoState("RightFlashButton", t, "Normal", "Select");
            ui.wiperButton = TwoState("WiperButton", t, "Normal", "Select");
            ui.carLightButton = TwoState("CarLightButton", t, "Off", "Near", "Far");
            ui.trumpetButton = Make.Button("TrumpetButton", t);
            ui.engineButton = TwoState("EngineButton", t, "Normal", "Select");
            ui.carRunDir = Make.Add<DpadAxis>("CarRunDir", t);
            ui.speedArrow = Make.UI("SpeedArrow", t).transform;
            ui.rpmArrow = Make.UI("RpmArrow", t).transform;
            ui.waterArrow = Make.UI("WaterArrow", t).transform;
            ui.speedText = Make.Text("SpeedText", t);
            ui.dirText = Make.Text("DirText", t);
            return ui.gameObject;
        });
        // Registers one wheel prefab for each wheel entry of every record whose schema is Car;
        // records of any other schema are skipped.
        foreach (KeyValuePair<string, object> entry in GDEDataManager.DataDictionary)
        {
            GDECarData car;
            // The schema test comes first, so TryGetCustom runs only on Car records, and a record
            // it can't read is skipped.
            if (((Dictionary<string, object>)entry.Value)["_gdeSchema"].ToString() != "Car" || !GDEDataManager.DataDictionary.TryGetCustom(entry.Key, out car)) continue;
            foreach (GDEItemData wheel in car.wheel_list)
                Resources.Register("Wheel/" + wheel.resouce, () => Make.Obj(wheel.resouce));
        }
    }

    /// <summary>A TwoStateButton with its Image and Button, one icon per state.</summary>
    static TwoStateButton TwoState(string name, Transform parent, params string[] states)
    {
        Button button = Make.Button(name, parent);
        TwoStateButton two = button.gameObject.AddComponent<TwoStateButton>();
        // One sprite per state, loaded from "UI/" plus the name plus the state.
        two.icons = System.Array.ConvertAll(states, s => Make.Sprite("UI/" + name + s));
        // Replaces the UI/name sprite that Make.Button loaded with the first state's icon.
        button.GetComponent<Image>().sprite = two.icons[0];
        return two;
    }

    static SmoothFollowData Preset(string name, float distance, float height, float pitch)
    {
        // Only the pitch enters angleOffset, as its x part; y and z stay zero.
        return new SmoothFollowData { name = name, distance = distance, height = height, angleOffset = new Vector3(pitch, 0, 0) };
    }

    static partial void Driving()
    {
        // The zone comes first: its OnDisable turns the rear camera back while the rule still exists.
        GameObject zone = Make.Obj("UseCarBackCameraTrigger");
        zone.transform.position = new Vector3(0, 0, 40);
        zone.AddComponent<BoxCollider>();
        zone.AddComponent<UseCarBackCameraTrigger>();

        SmoothFollow follow = Make.Obj("FollowCamera").AddComponent<SmoothFollow>();
        follow.gameObject.AddComponent<CarBackCameraDeal>();
        // The rule's cameraList below names these same three presets in the same order.
        follow.presets = new List<SmoothFollowData> { Preset("FristCamera", 8, 3, 10), Preset("CarBack", 10, 4, 15), Preset("TopCamera", 5, 20, 70) };
        CarParkGameRule rule = Make.Obj("CarParkGameRule").AddComponent<CarParkGameRule>();
        rule.cameraList = new List<string> { "FristCamera", "CarBack", "TopCamera" };
        rule.followCamera = follow;

        GameObject truck = Make.Obj("Truck");
        Transform tt = truck.transform;
        // The camera follows the truck's root transform.
        follow.target = tt;
        rule.userCar = truck.AddComponent<RCCCarControllerV2>();
        PartyBus bus = truck.AddComponent<PartyBus>();
        CarMachineCtrl car = truck.AddComponent<CarMachineCtrl>();
        car.leftBackLight = Make.Obj("LeftBackLight", tt);
        car.rightBackLight = Make.Obj("RightBackLight", tt);
        car.backRunLight = Make.Obj("BackRunLight", tt);
        car.breakLight = Make.Obj("BreakLight", tt);
        // Near and far lights start inactive; the other lights start active.
        car.nearLight = Make.Obj("NearLight", tt, false);
        car.farLight = Make.Obj("FarLight", tt, false);
        car.swperLeft = Make.Obj("SwperLeft", tt).transform;
        car.swperRight = Make.Obj("SwperRight", tt).transform;
        car.steeringWheel = Make.Obj("SteeringWheel", tt).transform;
        Transform dash = Make.UI("Dashboard", tt).transform;
        car.leftFlashUiLight = Make.Image("LeftFlashUiLight", dash, "UI/LeftFlashUiLight");
        car.rightFlashUiLight = Make.Image("RightFlashUiLight", dash, "UI/RightFlashUiLight");
        car.nearUiLight = Make.Image("NearUiLight", dash, "UI/NearUiLight");
        car.farUiLight = Make.Image("FarUiLight", dash, "UI/FarUiLight");
        car.noLightUi = Make.Image("NoLightUi", dash, "UI/NoLightUi");
        car.dirText = Make.Text("DirText", dash);
        car.speedText = Make.Text("SpeedText", dash);
        car.insideSpeedArrow = Make.UI("InsideSpeedArrow", dash).transform;
        car.insideRpmArrow = Make.UI("InsideRpmArrow", dash).transform;
        car.insideWaterArrow = Make.UI("InsideWaterArrow", dash).transform;
        car.radioui = Make.Add<CarInsideRadio>("Radioui", dash);
        car.radioui.bars = new RectTransform[4];
        for (int i = 0; i < 4; i++)
            car.radioui.bars[i] = (RectTransform)Make.UI("Bar" + i, car.radioui.transform).transform;
        car.flashSoundClip = new AudioClip("FlashSound", 0.5f);
        car.breakSoundClip = new AudioClip("BreakSound", 1);
        car.backwardSoundClip = new AudioClip("BackwardSound", 1);
        // The park box is 3 wide, 3 high and 8 long around the truck's origin.
        Make.Obj("ParkCube", tt).AddComponent<BoxCollider>().size = new Vector3(3, 3, 8);

        // A ray from the truck's nose, with a wall just ahead of it.
        CameraRayCaster caster = Make.Obj("CameraRayCaster", tt).AddComponent<CameraRayCaster>();
        caster.ray = Make.Obj("Ray", caster.transform).transform;
        caster.ray.localPosition = new Vector3(0, 1, 4);
        caster.rayDistance = 2;
        // rayLayer is a bit mask: 1 << 8, or 256, selects layer 8 alone, the layer the wall is
        // given below.
        caster.rayLayer = 1 << 8;
        caster.barrier = Make.Obj("Barrier", caster.transform);
        GameObject wall = Make.Obj("Wall");
        wall.layer = 8;
        wall.transform.position = new Vector3(0, 1, 5);
        // The wall is 0.5 deep and centred at z 5, so its face at z 4.75 lies 0.75 ahead of the
        // ray's start at z 4, within rayDistance 2.
        wall.AddComponent<BoxCollider>().size = new Vector3(10, 4, 0.5f);

        PartyBusWheelChanger wheels = Make.Obj("PartyBusWheelChanger", tt).AddComponent<PartyBusWheelChanger>();
        wheels.carName = "Car_0";
        // The wheel changer starts on Car_0 with a current wheel object named Wheel_0.
        wheels.currentWheel = Make.Obj("Wheel_0", wheels.transform);

        Trailer trailer = Make.Obj("Trailer").AddComponent<Trailer>();
        trailer.transform.position = new Vector3(0, 0, -10);
        trailer.leftLight = Make.Obj("LeftLight", trailer.transform, false);
        trailer.rightLight = Make.Obj("RightLight", trailer.transform, false);
        trailer.reverseLight = Make.Obj("ReverseLight", trailer.transform, false);
        trailer.stopLight = Make.Obj("StopLight", trailer.transform, false);
        // The bus gets the trailer's own Rigidbody; the trailer stands 10 units behind the truck.
        bus.nowConnetBody = trailer.gameObject.AddComponent<Rigidbody>();

        CarControlUI control = Make.Add<CarControlUI>("CarControlUI");
        // Scheme 0, ManualControl, starts active; the button and steering-wheel schemes start
        // inactive.
        control.contrls = new[] { Make.UI("ManualControl", control.transform), Make.UI("ButtonControl", control.transform, false), Make.UI("SteeringWheelControl", control.transform, false) };

        XModeManager xMode = Make.Obj("XModeManager").AddComponent<XModeManager>();
        xMode.factoryPanel = Make.UI("FactoryPanel", xMode.transform, false);
        FactoryPoint factory = Make.Obj("FactoryPoint").AddComponent<FactoryPoint>();
        factory.transform.position = new Vector3(30, 0, 60);
        BusEnter enter = Make.Obj("BusEnter", factory.transform).AddComponent<BusEnter>();
        enter.gameObject.AddComponent<BoxCollider>();
        // The entry zone is a child of the factory point with its own collider, and belongPoint
        // links it back to that point.
        enter.belongPoint = factory;

        OverrideLanvozaCamera lanvoza = Make.Obj("OverrideLanvozaCamera").AddComponent<OverrideLanvozaCamera>();
        lanvoza.cameraName = "FristCamera";
        // Carries a FristCamera entry closer than the follow camera's (distance 5, height 2, pitch
        // 5 against 8, 3 and 10).
        lanvoza.cameraData = Preset("FristCamera", 5, 2, 5);

        GameObject water = Make.Obj("Water");
        Material material = new Material { name = "Water" };
        material.SetVector("WaveSpeed", new Vector4(19, 9, -16, -7));
        material.SetFloat("_WaveScale", 0.063f);
        // WaterBase and the Renderer share one material instance, so the wave values set above
        // reach both.
        water.AddComponent<WaterBase>().sharedMaterial = material;
        water.AddComponent<Renderer>().sharedMaterial = material;
        water.AddComponent<Displace>();
        water.AddComponent<GerstnerDisplace>();
        SpecularLighting specular = water.AddComponent<SpecularLighting>();
        specular.specularLight = Make.Obj("SpecularLight", water.transform).transform;
        // The specular light is turned 90 degrees about x.
        specular.specularLight.localEulerAngles = new Vector3(90, 0, 0);
        water.AddComponent<WaterBasic>();

        Make.Obj("DelayDistroy").AddComponent<DelayDistroy>().dalaySecond = 3;
        noad_dialog noAd = Make.Add<noad_dialog>("noad_dialog");
        // The OK button's click calls the dialog's Click_ok, and its sprite loads from
        // UI/Okbutton.
        noAd.okbutton = Make.Button("Okbutton", noAd.transform, noAd.Click_ok).gameObject;
    }
}

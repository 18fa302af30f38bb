/*
 * Drives a vehicle's dashboard, lights, wipers and sounds from player input and the
 * RCCCarControllerV2 on the same object. Start resets the lights, instantiates the
 * MobileCarControl prefab from Resources, wires its TruckUi buttons to the handlers below and
 * creates three audio sources. Update then polls input and car state every frame to set gear
 * letters, reverse and brake lamps and sounds, gauge needles, speed text and the steering wheel,
 * and copies lamp states to an attached Trailer. Turn signals run on a repeating invoke:
 * StartBackFreash stores the mode in backFlashType and BackFreash toggles backLightIsOn every half
 * second.
 */
using System;
using CnControls;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;
/// <summary>
/// 汽车的仪表盘控制以及一些特殊机构的控制
/// 左右尾灯
/// 雨刷
/// 开关灯
/// 转向
/// 车速
/// </summary>
public class CarMachineCtrl : MonoBehaviour
{
    [Header("外部设备:")]
    public GameObject leftBackLight;
    public GameObject rightBackLight;
    public GameObject backRunLight;
    public GameObject breakLight;
    public Transform swperRight;
    public Transform swperLeft;
    public GameObject nearLight;
    public GameObject farLight;
    [Header("内部设备:")]
    public Image leftFlashUiLight;
    public Image rightFlashUiLight;
    public Image nearUiLight;
    public Image farUiLight;
    public Image noLightUi;
    public Text dirText;
    public Text speedText;
    public Transform steeringWheel;
    public Transform insideSpeedArrow;
    public Transform insideRpmArrow;
    public Transform insideWaterArrow;
    public CarInsideRadio radioui;

    [Header("声音:")] public AudioClip flashSoundClip;
    public AudioClip breakSoundClip;
    public AudioClip backwardSoundClip;
    /// <summary>
    /// Turn signal mode: 0 none, 1 left, 2 right, 3 both; set only by StartBackFreash and read by
    /// BackFreash and Update.
    /// </summary>
    int backFlashType;
    /// <summary>
    /// Which half of the blink cycle BackFreash is in; true while the signal lamps are lit.
    /// </summary>
    bool backLightIsOn;
    bool swperOn;
    /// <summary>
    /// Headlight state cycled by OnCarLight: 0 off, 1 near beam, 2 far beam.
    /// </summary>
    int carLightState;
    TruckUi ui;
    /// <summary>
    /// Armed once forward speed exceeds 2 and cleared when the brake sound plays, so that sound
    /// fires at most once per stop.
    /// </summary>
    private bool canBreak = false;
    private AudioSource flashAudio;
    private AudioSource breakAudio;
    private AudioSource backwardAudio;
    /// <summary>
    /// Current steering wheel roll in degrees, eased toward the input target in Update.
    /// </summary>
    private float nowWheelAngle;
    private PartyBus PartyBus;

    // Use this for initialization
    void Start()
    {
        leftBackLight.SetActive(false);//关闭左尾灯
        rightBackLight.SetActive(false);//关闭右尾灯 
        if (backRunLight != null)
            backRunLight.SetActive(false);//关闭倒挡等
        breakLight.SetActive(false);//关闭刹车灯
        nearUiLight.color = new Color(1, 1, 1, 0);//设置近光灯ui为透明
        farUiLight.color = new Color(1, 1, 1, 0);//设置远光灯ui为透明
        noLightUi.color = new Color(1, 1, 1, 1);//设置关灯ui的不透明度为1
         
        // The HUD is created at runtime, so every ui reference in Update depends on this prefab
        // carrying a TruckUi.
        ui = ((GameObject) Instantiate(Resources.Load("MobileCarControl"))).GetComponent<TruckUi>();

        ui.twoFlashButton.GetComponent<Button>().onClick.AddListener(TwoFlash);//双闪按钮监听
        ui.leftFlashButton.GetComponent<Button>().onClick.AddListener(LeftFlash);//左转按钮监听
        ui.rightFlashButton.GetComponent<Button>().onClick.AddListener(RightFlash);//右转按钮监听
        ui.wiperButton.GetComponent<Button>().onClick.AddListener(OnSwper);//雨刷按钮监听
        ui.carLightButton.GetComponent<Button>().onClick.AddListener(OnCarLight);//开灯按钮监听
        ui.trumpetButton.onClick.AddListener(OnTrumpet);
        ui.engineButton.GetComponent<Button>().onClick.AddListener(OnEngineStart);

        flashAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "flashSound", 20,100,0, flashSoundClip, true, true,false);

        backwardAudio = RCCCreateAudioSource.NewAudioSource(gameObject, "backwardAudio", 20, 100, .5f, backwardSoundClip, false, false, false);
        // Update, not Play or Stop, decides whether the flash sound is heard, by setting its
        // volume each frame.
        flashAudio.volume = 0;


        breakAudio =RCCCreateAudioSource.NewAudioSource(gameObject,"breakSound", 20, 100, 1,breakSoundClip, false, false, false);

        // The radio bars animate only when the persisted music volume is non-zero.
        if (MasterAudio.PersistentAudioSettings.MusicVolume != 0)
        {
            radioui.StartPlay();
        }
        else
        {
            radioui.StopPlay();
        }
        PartyBus = GetComponent<PartyBus>();

    }
    void Update()
    {
        // An AxisMultiplier of 1 counts as drive; any other value shows R and lights the reverse
        // lamp.
        if (ui.carRunDir.AxisMultiplier==1)
        {
            if (backRunLight!=null)
                backRunLight.SetActive(false);//关闭倒挡等
            ui.dirText.text = "D";//转换为D挡
            dirText.text = "D";//转换为D挡
        }
        else
        {
            if (backRunLight!=null)
                backRunLight.SetActive(true);//打开倒车灯
            ui.dirText.text = "R";//改为倒车
            dirText.text = "R";//改为倒车
        }
        
        // Reverse beeping and the brake light both follow a negative Vertical axis, so they switch
        // on and off together.
        var IsBack = CnInputManager.GetAxis("Vertical") < 0;
        if (IsBack)
        {
            if (!backwardAudio.isPlaying)
                backwardAudio.Play();
        }
        else
        {
            if (backwardAudio.isPlaying)
                backwardAudio.Stop();
        }


        if (CnInputManager.GetAxis("Vertical") < 0)
        {
            breakLight.SetActive(true);
        }
        else
        {
            breakLight.SetActive(false);
        }

        if (GetComponent<RCCCarControllerV2>().engineRunning)
        {
            ui.engineButton.ChangeToSelect();
        }
        else
        {
            ui.engineButton.ChangeToNormal();
        }
        
        
        // The signal sound is audible only when a mode is active, the mixer is not muted and
        // TimeManager.scale is non-zero, so pausing silences it.
        if (backFlashType!=0)
        {
            if (MasterAudio.PersistentAudioSettings.MixerVolume != 0 && TimeManager.scale!=0)
                flashAudio.volume = 1;
            else
                flashAudio.volume = 0;
        }
        else
        {
            flashAudio.volume = 0;
        }

        // Brake sound needs Jump above 0.5 with local forward speed below 1, after canBreak was
        // armed by exceeding 2. Example: drive at 5, brake to 0.8 and it plays once; it cannot
        // play again until speed exceeds 2.
        if (CnInputManager.GetAxis("Jump") > 0.5f)
        {
            if (MasterAudio.PersistentAudioSettings.MixerVolume != 0)
            {
                if (!breakAudio.isPlaying)
                {
                    if (Mathf.Abs(transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).z) < 1 && canBreak)
                    {
                        canBreak = false;
                        breakAudio.Play();
                    }
                }
            }
        }

        if (Mathf.Abs(transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).z) > 2)
        {
            canBreak = true;
        }

        // The water needle moves one degree per second, since maxDegreesDelta is Time.deltaTime,
        // toward -40 at speed 10 or more and back to 0 below that; a full swing takes about 40
        // seconds.
        if (GetComponent<RCCCarControllerV2>().speed < 10)
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
            insideWaterArrow.localRotation = Quaternion.RotateTowards(insideWaterArrow.localRotation, Quaternion.Euler(0, 0, 0), Time.deltaTime);
        }
        else
        {
            ui.waterArrow.localRotation = Quaternion.RotateTowards(ui.waterArrow.localRotation, Quaternion.Euler(0, 0, -40), Time.deltaTime);
            insideWaterArrow.localRotation = Quaternion.RotateTowards(insideWaterArrow.localRotation, Quaternion.Euler(0, 0, -40), Time.deltaTime);
        }

        // k scales the controller speed for needles and text alike. Example: speed 40 gives the
        // HUD needle 40 × -1.375 × 2.5 = -137.5 degrees, the cabin needle about -117.9 degrees,
        // and the text 100 KM/H.
        var k = 2.5f;
        //　设置指针的对应速度和对应的km
        ui.rpmArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().engineRPM * -0.03f);
        ui.speedArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().speed * -1.375f*k);
        
        insideRpmArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().engineRPM * -0.02775f); ;
        insideSpeedArrow.localEulerAngles = new Vector3(0, 0, GetComponent<RCCCarControllerV2>().speed * -1.17857f*k);

        ui.speedText.text = (int)(GetComponent<RCCCarControllerV2>().speed*k) + "KM/H";
        speedText.text = (int)(GetComponent<RCCCarControllerV2>().speed*k) + "km/h";

        // The wheel target is the Horizontal axis times 540, one and a half turns at full lock,
        // reached at 300 degrees per second, so centre to full lock takes 1.8 seconds.
        nowWheelAngle = Mathf.MoveTowards(nowWheelAngle, CnInputManager.GetAxis("Horizontal") * 540, 300 * Time.deltaTime);
        steeringWheel.localEulerAngles = new Vector3(steeringWheel.localEulerAngles.x, steeringWheel.localEulerAngles.y, nowWheelAngle);


        // An attached body must carry a Trailer, whose lamps copy this vehicle's lamps each frame;
        // a missing reverse lamp is passed as off.
        if (this.PartyBus.nowConnetBody != null)
        {
            var trail = this.PartyBus.nowConnetBody.GetComponent<Trailer>();

            trail.SetLeftBackLight(leftBackLight.activeSelf);
            trail.SetRightBackLight(rightBackLight.activeSelf);
            trail.SetBackRunLight(backRunLight != null && backRunLight.activeSelf);
            trail.SetBreakLight(breakLight.activeSelf);
        }
        
       
    }

    //发动机
    void OnEngineStart()
    {
        
        GetComponent<RCCCarControllerV2>().KillOrStartEngine();
        
    }
    //喇叭
    void OnTrumpet()
    {

        MasterAudio.PlaySound("TruckSiren");
    }
    //开灯
    void OnCarLight()
    {
        // Cycles 0, 1, 2, 0; the state doubles as the sprite index, so carLightButton and its
        // additions need at least three icons.
        carLightState++;
        if (carLightState > 2)
            carLightState = 0;
        ui.carLightButton.ChangeTo(carLightState);
        TwoStateButton.ChangeTo(ui.additionCarLightButton,carLightState);
        if (carLightState == 0)
        {
            nearLight.SetActive(false);
            farLight.SetActive(false);
            nearUiLight.color = new Color(1, 1, 1, 0);//近光灯的透明度为0
            farUiLight.color = new Color(1, 1, 1, 0);//远光灯的透明度为0
            noLightUi.color = new Color(1, 1, 1, 1);//关灯的透明度为1
        }
        if (carLightState == 1)
        {
            nearLight.SetActive(true);
            farLight.SetActive(false);
            nearUiLight.color = Color.green;//近光灯设为绿色
            farUiLight.color = new Color(1, 1, 1, 0);//远光灯的透明度为0
            noLightUi.color = new Color(1, 1, 1, 0);//关灯的透明度为0
        }
        if (carLightState == 2)
        {
            nearLight.SetActive(false);
            farLight.SetActive(true);
            nearUiLight.color = new Color(1, 1, 1, 0);//近光灯的透明度为0
            noLightUi.color = new Color(1, 1, 1, 0);//关灯的透明度为0
             farUiLight.color = Color.green;
        }
    }
    void OnSwper()
    {
        // Turning off kills the looping tweens before rotating back to 0, so the endless yoyo does
        // not keep driving the same rotation.
        if (swperOn)
        {
            swperOn = false;
            ui.wiperButton.ChangeToNormal();
            TwoStateButton.ChangeToNormal(ui.additionWiperButton);
            swperRight.DOKill();
            swperLeft.DOKill();
            swperRight.DOLocalRotate(new Vector3(0, 0, 0), 1);
            swperLeft.DOLocalRotate(new Vector3(0, 0, 0), 1);
        }
        else
        {
            swperOn = true;
            ui.wiperButton.ChangeToSelect();
            TwoStateButton.ChangeToSelect(ui.additionWiperButton);
            // Each wiper sweeps to 84 degrees in one second and back, forever, until OnSwper turns
            // it off.
            swperRight.DOLocalRotate(new Vector3(0, 0, 84), 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            swperLeft.DOLocalRotate(new Vector3(0, 0, 84), 1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        }
    }

    public void LeftFlash()
    {
        StartBackFreash(1);
    }
    public void RightFlash()
    {
        StartBackFreash(2);
    }
    public void TwoFlash()
    {
        StartBackFreash(3);
    }
    /// <summary>
    /// Clears both lamps, the invoke and every signal button first, so switching modes leaves
    /// nothing lit. Pressing the active mode again sets it to 0 and restarts nothing; any other
    /// mode restarts the sound and the blink.
    /// </summary>
    public void StartBackFreash(int type)
    {
        leftBackLight.SetActive(false);
        rightBackLight.SetActive(false);
        backLightIsOn = false;
        CancelInvoke("BackFreash");
        ui.leftFlashButton.ChangeToNormal();
        TwoStateButton.ChangeToNormal(ui.additionLeftFlashButton);
        ui.rightFlashButton.ChangeToNormal();
        TwoStateButton.ChangeToNormal(ui.additionRightFlashButton);
        ui.twoFlashButton.ChangeToNormal();
        TwoStateButton.ChangeToNormal(ui.additionTwoFlashButton);
        rightFlashUiLight.color = Color.white;
        leftFlashUiLight.color = Color.white;
        if (type == backFlashType)
        {
            backFlashType = 0;
        }
        else
        {
            flashAudio.Stop();
            flashAudio.Play();
            backFlashType = type;
            // The first toggle after 0.01 seconds lights the lamps almost at once; toggling every
            // 0.5 seconds gives one full on-off blink per second.
            InvokeRepeating("BackFreash", 0.01f, 0.5f);
        }
    }
    /// <summary>
    /// Alternates between the off half (lamps and signal UI cleared, buttons normal) and the on
    /// half (lamps lit, UI green, buttons selected) for the lamps of the current mode.
    /// </summary>
    void BackFreash()
    {

        if (backLightIsOn)
        {

            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(false);
                leftFlashUiLight.color = Color.white;
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(false);
                rightFlashUiLight.color = Color.white;
            }
            if (backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToNormal();
                TwoStateButton.ChangeToNormal(ui.additionLeftFlashButton);
            }
            if (backFlashType == 2)
            {
                ui.rightFlashButton.ChangeToNormal();
                TwoStateButton.ChangeToNormal(ui.additionRightFlashButton);
            }
            // Hazard mode also drives the extra left and right button lists, not just the hazard
            // ones.
            if (backFlashType == 3)
            {
                ui.twoFlashButton.ChangeToNormal();
                TwoStateButton.ChangeToNormal(ui.additionTwoFlashButton);
                TwoStateButton.ChangeToNormal(ui.additionRightFlashButton);
                TwoStateButton.ChangeToNormal(ui.additionLeftFlashButton);
            }
            backLightIsOn = false;
        }
        else
        {
            if (backFlashType == 1 || backFlashType == 3)
            {
                leftBackLight.SetActive(true);
                leftFlashUiLight.color = Color.green;
            }
            if (backFlashType == 2 || backFlashType == 3)
            {
                rightBackLight.SetActive(true);
                rightFlashUiLight.color = Color.green;
            }
            if (backFlashType == 1)
            {
                ui.leftFlashButton.ChangeToSelect();
                TwoStateButton.ChangeToSelect(ui.additionLeftFlashButton);
            }
            if (backFlashType == 2)
            {
                ui.rightFlashButton.ChangeToSelect();
                TwoStateButton.ChangeToSelect(ui.additionRightFlashButton);
            }
            if (backFlashType == 3)
            {
                ui.twoFlashButton.ChangeToSelect();
                TwoStateButton.ChangeToSelect(ui.additionTwoFlashButton);
                TwoStateButton.ChangeToSelect(ui.additionRightFlashButton);
                TwoStateButton.ChangeToSelect(ui.additionLeftFlashButton);
            }
            backLightIsOn = true;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only impacts with at least one contact and a relative speed of 5 or more shake the
        // camera.
        if (collision.contacts.Length < 1 || collision.relativeVelocity.magnitude < 5f)
            return;
        Debug.Log("Shake");
       CarParkGameRule.single.followCamera.ShakeCamera(0.5f,1,50,90,false);
    }
}

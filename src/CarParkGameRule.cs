/*
 * Runs one bus-driving scene from load to result screen. Awake registers the static instance,
 * loads the saved scene and fades a black panel away. Start chooses a level prefab by game mode,
 * spawns the chosen bus from Resources and places it, then wires up the follow camera, the mission
 * arrow, the music, the star timer and a once-a-second arrow refresh. Update counts level time
 * down and fails the run on timeout. A "MissionComplete" notification, CarDead or the free-mode
 * exits each lead through a delayed call to a win, fail or result screen. The CarControl property
 * switches player input, the on-screen controls and the level countdown together.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using MobileScreenshot;
using GameDataEditor;

/// <summary>
/// 游戏规则类
/// </summary>
public class CarParkGameRule : MonoBehaviour {
    /// <summary>
    /// 免费模式捡到的人数
    /// </summary>
    public int getNum;
    /// <summary>
    /// Truck UI reference that none of the methods here read or write.
    /// </summary>
    public TruckUi truckUI;
    /// <summary>
    /// Camera rig; its nowFollowData.name identifies the active view and is compared with
    /// firstCameraViewName in several places.
    /// </summary>
    public SmoothFollow followCamera;
    /// <summary>
    /// Source of the arrow's target and of the per-mission stars; Update also adds first-person
    /// seconds to its firstCameraKeepTime.
    /// </summary>
    public InGameMission ingameMission;
    /// <summary>
    /// Its lookTarget is refreshed every second by FreashLookTarget from
    /// ingameMission.GetNearestTarget.
    /// </summary>
    public MissionArrow arrow;
    /// <summary>
    /// When true the arrow is red and asks ingameMission for other targets; once none is found,
    /// FreashLookTarget switches back to the green main target.
    /// </summary>
    public bool arrowLookOther;
    public GameObject player;
    /// <summary>
    /// 玩家座驾
    /// </summary>
    public RCCCarControllerV2 userCar;
    /// <summary>
    /// Bus道路信息
    /// </summary>
    public BusRoadInfo busRoadInfo;
    /// <summary>
    /// 玩家座驾刚体
    /// </summary>
    public Rigidbody userCarRigidbody;
    
    /// <summary>
    /// Name of the view picked last through a passenger camera button; it does not change
    /// nowCameraIndex.
    /// </summary>
    public string nowCameraName;
    public CarParkUICtrl uiCtrl;
    /// <summary>
    /// Index into cameraList, mirrored into PlayerPrefs "NowCamera" so that ResetCamera can restore
    /// the same view.
    /// </summary>
    public int nowCameraIndex;
    /// <summary>
    /// 每位乘客的奖励
    /// </summary>
    public int peopleRewardOnePeople = 100;
    /// <summary>
    /// 时间
    /// </summary>
    public float time = 100;
    /// <summary>
    /// 关卡设置最大时间
    /// </summary>
    public float maxTime;
    public FillImage timeFill;
    /// <summary>
    /// 血量
    /// </summary>
    public float hp = 3;
    /// <summary>
    /// 是否加载数据
    /// </summary>
    public bool loadExcelData;
    /// <summary>
    /// 是否失败
    /// </summary>
    public bool isFail;
    /// <summary>
    /// 是否胜利
    /// </summary>
    public bool isWin;
    /// <summary>
    /// 关卡
    /// </summary>
    public int level = 1;
    /// <summary>
    /// 能否用声音按钮关闭音乐
    /// </summary>
    public bool enableCloseByRadioButton = true;
    /// <summary>
    /// 第一视角名称
    /// </summary>
    public string firstCameraViewName = "FristCamera";
    /// <summary>
    /// 是否开启时间倒数（影响关卡模式）
    /// </summary>
    public bool decreaseTime = true;
    /// <summary>
    /// 初始化大巴的高度偏移
    /// </summary>
    public float carInitUpOffset = 3f;
    public bool forceToZeroSpeedWithEmptyOil = true;
    /// <summary>
    /// 自由模式任务完成奖励基准
    /// </summary>
    public int freeModeMissionReward = 1000;
    /// <summary>
    /// 自由模式打卡位置奖励
    /// </summary>
    public int checkPointReward = 1000;
    /// <summary>
    /// 是否使用自动寻路
    /// </summary>
    public bool isUsenavigation = true;
    /// <summary>
    /// 任务点数量
    /// </summary>
    public int missionCount;
    public GameObject finalPoint;
    /// <summary>
    /// 关卡编辑模式
    /// </summary>
    public bool EditorLevel;
    /// <summary>
    /// 背景音乐（游戏）
    /// </summary>
    public string[] MusicList;
    /// <summary>
    /// 背景音乐（自由模式）
    /// </summary>
    public string[] MusicList_FreeMode;
    /// <summary>
    /// 背景音乐（关卡模式）
    /// </summary>
    public string[] MusicList_LevelMode;
    /// <summary>
    /// 当前音乐下标
    /// </summary>
    public int nowMuiscIndex;
    /// <summary>
    /// 当前物品数量
    /// </summary>
    private int nowGoods;
    /// <summary>
    /// 一星所需时间
    /// </summary>
    private float s1Time;
    /// <summary>
    /// 二星所需时间
    /// </summary>
    private float s2Time;
    /// <summary>
    /// 三星所需时间
    /// </summary>
    private float s3Time;
    /// <summary>
    /// 镜头UI名字（车左 、 车右 、 后座 、 后视 ）
    /// </summary>
    public string[] cameraList;
    /// <summary>
    /// 单例
    /// </summary>
    public static CarParkGameRule single;
    /// <summary>
    /// 自由模式节目
    /// </summary>
    public GameObject freeModeShow;
    /// <summary>
    /// 淘金模式节目
    /// </summary>
    public GameObject proModeShow;
    /// <summary>
    /// 沙盒模式标记
    /// </summary>
    public bool isFreeMode;
    /// <summary>
    /// 交通系统
    /// </summary>
    public EasyTrafficSystem trafficSystem;
    /// <summary>
    /// 自由模式未解锁提示
    /// </summary>
    public GameObject freeModeUnLockTip;
    /// <summary>
    /// Filled only while empty, on the first CheckControlInputHelpers call; helpers created after
    /// that are not added.
    /// </summary>
    private List<CnControls.DpadInputHelper> controlInputHelper = new List<CnControls.DpadInputHelper>();
    /// <summary>
    /// 管理预制件节点
    /// </summary>
    public EasyPrefabNode levelCreator;
    /// <summary>
    /// 移动控制按钮
    /// </summary>
    public GameObject controlRoot;
    /// <summary>
    /// 自由模式时坐标设置点
    /// </summary>
    public SetCarPositionNode carStartPosition;
    /// <summary>
    /// Filled on the first CarControl assignment from controlRoot's children, inactive ones
    /// included, then reused.
    /// </summary>
    List<CnControls.DpadAxis> dpadAxis = new List<CnControls.DpadAxis>();
    /// <summary>
    /// 镜头数组
    /// </summary>
    public List<Camera> cameraListShoot = new List<Camera>();
    /// <summary>
    /// 黑色过场图
    /// </summary>
    public Image blackPanel;
    /// <summary>
    /// 旧的跟随目标物体
    /// </summary>
    public GameObject oldTarget;
    /// <summary>
    /// While true, Update returns at once, so neither the countdown nor the first-person timer
    /// advances; TimeManager.scale is left alone.
    /// </summary>
    public bool isPasue;
    /// <summary>
    /// Chooses between a faded switch and a hard cut when entering the tunnel view.
    /// </summary>
    public bool isAtOnce;
    /// <summary>
    /// Set while inside the tunnel; CameraNextChange does nothing until ExitSuiChangeCamera clears
    /// it.
    /// </summary>
    private bool isInSuidao;
    /// <summary>
    /// True only when a follow camera exists and its current view name equals firstCameraViewName.
    /// </summary>
    public bool IsInFirstView {
        get {
            if (followCamera != null && firstCameraViewName == followCamera.nowFollowData.name) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Editor context menu that writes "scene1" into the user data, which Awake then passes to the
    /// scene loader.
    /// </summary>
    [ContextMenu("SetScene")]
    public void SetScene() {
        Main.Sington().GetUserData().nowScene = "scene1";
    }

    /// <summary>
    /// Sets the singleton before anything else, then loads the saved scene and reads the saved
    /// level number; the interstitial ad is shown only in free and level modes.
    /// </summary>
    void Awake() {
        single = this;
        MultiSceneManage.GetSingle().LoadScene(Main.Sington().GetUserData().nowScene);
        level = Main.Sington().GetUserData().nowlevel;
        if (ModeInfo.GetSington().gameMode == NowGameMode.FreeMode || ModeInfo.GetSington().gameMode == NowGameMode.LevelMode) {
            //显示播放广告
            SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        }
        // The panel is switched on before the 3 s fade to clear, and BlackPanelChangeOver hides it
        // again when the tween ends.
        blackPanel.gameObject.SetActive(true);
        blackPanel.DOColor(Color.clear, 3f).OnComplete(BlackPanelChangeOver);

    }
    /// <summary>
    /// Starts at 1000 and is overwritten on a level win with the passenger reward;
    /// SuccessGetAdditionRewoard pays this amount.
    /// </summary>
    private int bonusReward = 1000;
    public void BlackPanelChangeOver() {
        blackPanel.gameObject.SetActive(false);
    }
    public void ShowAD() {

        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
    }
    // Use this for initialization
    void Start() {
        // The skip-walk button starts hidden until the walking sequence asks for it.
        ToggleSkipButton(false);
        // Registers this object for the "MissionComplete" notification, which the MissionComplete
        // handler below receives.
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        // Starts the timer at 1 so the time <= 0 check in Update cannot fire before the mode is
        // known; level mode replaces it with the level time, and the other modes stop the
        // countdown, so it stays at 1.
        time = 1;
        // The bus prefab is chosen by the saved car name; its own transform, raised by
        // carInitUpOffset (3 units by default), is the fallback spawn pose.
        GameObject busObject = Resources.Load<GameObject>("Bus/" + Main.Sington().GetUserData().nowcar);
        Vector3 initV3 = busObject.transform.position + Vector3.up * carInitUpOffset;
        Quaternion initQuartenion = busObject.transform.rotation;
        // Sandbox loads Level_SandBoxMode_<scene>, free mode the same name with "s" appended, and
        // level mode "level" plus the level number; with any other mode, levelCreator keeps its
        // inspector value.
        if (ModeInfo.GetSington().gameMode == NowGameMode.SandBoxMode) {
            //沙盒模式
            levelCreator = (Instantiate(Resources.Load("Level/Level_SandBoxMode_" + Main.Sington().GetUserData().nowScene)) as GameObject).GetComponent<EasyPrefabNode>();
            decreaseTime = false;
            
        }

        if (ModeInfo.GetSington().gameMode == NowGameMode.FreeMode) {
            //自由模式
            levelCreator = (Instantiate(Resources.Load("Level/Level_SandBoxMode_" + Main.Sington().GetUserData().nowScene + "s")) as GameObject).GetComponent<EasyPrefabNode>();
            decreaseTime = false;
        }
        if (ModeInfo.GetSington().gameMode == NowGameMode.LevelMode) {
             levelCreator = (Instantiate(Resources.Load("Level/level" + level)) as GameObject).GetComponent<EasyPrefabNode>();
            decreaseTime = true;
            // Level mode takes both the remaining time and maxTime from the level's Time entry.
            time = Main.Sington().GetNowLevelData(level).Time;//关卡模式设置关卡时间
            maxTime = Main.Sington().GetNowLevelData(level).Time;
        }//关卡模式

        // Automatic creation is turned off and LoadAsset is called here, so the prefab's content
        // loads at this point in Start, ahead of the start-point lookup below.
        levelCreator.AutoCreat = false;
        levelCreator.LoadAsset();
        if (ModeInfo.GetSington().gameMode == NowGameMode.SandBoxMode) {//沙盒模式
            // Only the sandbox level has its mission item ids initialised.
            BusMissionManage freeMissionManage = levelCreator.GetComponent<BusMissionManage>();
            freeMissionManage.InitMissionItemId();
        }

        // Outside level mode, the spawn pose comes from a position stored per scene.
        if (ModeInfo.GetSington().gameMode != NowGameMode.LevelMode) {
            if (levelCreator != null) {
                carStartPosition = levelCreator.GetComponentInChildren<SetCarPositionNode>();//自由模式小车起点设置
            }

            Debug.Log(MultiSceneManage.GetSingle().nowScene.name);
            // The stored pose is seeded from the level's SetCarPositionNode on the first visit to
            // this scene (per-scene PlayerPrefs flag) or when the stored position is exactly
            // Vector3.zero.
            if (PlayerPrefs.GetInt("FristTimeFreeModeEnterGame" + MultiSceneManage.GetSingle().nowScene.sceneName, 0) == 0 || MultiSceneManage.GetSingle().nowScene.oldCarPosition() == Vector3.zero) {
                //初始化标记
                PlayerPrefs.SetInt("FristTimeFreeModeEnterGame" + MultiSceneManage.GetSingle().nowScene.sceneName, 1);
                if (carStartPosition != null) {
                    initV3 = carStartPosition.transform.position + Vector3.up * carInitUpOffset;
                    initQuartenion = carStartPosition.transform.rotation;
                    // Storing the pose here is what the override after spawning reads back on this
                    // first visit.
                    MultiSceneManage.GetSingle().nowScene.StoreCarPosition(initV3, initQuartenion.eulerAngles);
                }
            }
        }
        //创建小车
        GameObject busInstance = Instantiate(busObject, initV3, initQuartenion);
        // The controller and the BusRoadInfo under it are cached for the camera, reward and
        // skip-walk code.
        userCar = busInstance.GetComponent<RCCCarControllerV2>();
        busRoadInfo = userCar.GetComponentInChildren<BusRoadInfo>();

        
        if (ModeInfo.GetSington().gameMode != NowGameMode.LevelMode) {
            // Sandbox and free mode always put the bus at the position stored for the scene, which
            // overrides both the bus prefab's spawn point and the level's start point.
            busInstance.transform.position = MultiSceneManage.GetSingle().nowScene.oldCarPosition();
            busInstance.transform.eulerAngles = MultiSceneManage.GetSingle().nowScene.oldCarAngle();
        }

        //速度设置为0
        busInstance.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        busInstance.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Posted only after the bus exists, so listeners building mission map nodes can find it.
        NotificationCenter.DefaultCenter.PostNotification(this, "createMissionMapNode");
        // The controller is switched on after 0.5 s through a DOTween delayed call that ignores
        // time scale.
        ToggleUserCarEnable(true,0.5f);
        // Outside sandbox, the engine-start button appears and control stays off until
        // EngineClicked; sandbox simply disables control.
        if (ModeInfo.GetSington().gameMode != NowGameMode.SandBoxMode)
        {
            ShowEnginStart();
        }
        else
        {
            CarControl = false;//沙盒模式不可控制
        }
        // The camera follows the new bus, and each OverrideLanvozaCamera on the bus can then
        // adjust the camera's view data.
        followCamera.target = userCar.transform;
       
        foreach (var item in userCar.GetComponents<OverrideLanvozaCamera>()) {
            item.OverrideTargetData(followCamera);
        }

        // The arrow starts on the main target, in green.
        ChangeToLookMain();
        // The view index is reset to 0 and persisted, so every scene load starts in cameraList[0].
        nowCameraIndex = 0;
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
        // Music starts half a second later, through PlayMusic.
        Invoke("PlayMusic", 0.5f);
        // Counts MissionPoint-tagged objects at this moment; points spawned later are not counted.
        missionCount = GameObject.FindGameObjectsWithTag("MissionPoint").Length;

        // The star-threshold watcher runs for the whole scene.
        StartCoroutine(DetactTime());

        // Any navigation routes left in the shared TrafficNavigation instance are dropped before
        // play.
        trafficNavitation = TrafficNavigation.GetInstance();
        trafficNavitation.targetNavigationList.Clear();
        // The arrow target is refreshed 0.1 s after start and then every second.
        InvokeRepeating("FreashLookTarget",0.1f,1f);
    }
    public void StartTime() {
    }

    /// <summary>
    /// A positive delay schedules the enable or disable through DOTween, ignoring time scale; zero
    /// or a negative delay applies it at once.
    /// </summary>
    public void ToggleUserCarEnable(bool flag, float delayTime = 0) {
        if (delayTime > 0) {
            DOVirtual.DelayedCall(delayTime, () => {
                userCar.enabled = flag;
            },true);
        }
        else {
            userCar.enabled = flag;
        }
    }

    private void OnDestroy() {
    }

    public void StorePosition() {
    }
    /// <summary>
    /// Puts the bus 3 units above the traffic system's stored position with its stored angles, and
    /// zeroes the controller speed and the rigidbody velocity.
    /// </summary>
    public void OnResetPosition() {
        //使用新系统重置位置
        userCar.transform.position = new Vector3(trafficSystem.oldCarPosition.x, trafficSystem.oldCarPosition.y + 3f, trafficSystem.oldCarPosition.z);
        userCar.transform.eulerAngles = trafficSystem.oldCarAngle;
        userCar.speed = 0;
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    /// <summary>
    /// Called through InvokeRepeating; in red mode, a null target from GetNearestTarget sends the
    /// arrow back to the main target.
    /// </summary>
    void FreashLookTarget() {
        arrow.lookTarget = ingameMission.GetNearestTarget(userCar.transform, arrowLookOther);
        if (arrowLookOther && arrow.lookTarget == null) {
           ChangeToLookMain();
        }
    }

    public void ChangeToLookOther() {
        arrow.ChangeColor(Color.red);
        arrowLookOther = true;
    }

    public void ChangeToLookMain() {
        arrow.ChangeColor(Color.green);
        arrowLookOther = false;
    }

    //插入公交车返回流程
    public void CarDead() {
        // The 1 s delay lets the crash play out before the camera is frozen in place.
        Invoke("DeadAndSetCameraFix", 1f);
    }

    /// <summary>
    /// An empty object is placed at the bus's pose so the camera keeps a still target; the view
    /// switches to CarBack without shake, and then the accident flow starts.
    /// </summary>
    void DeadAndSetCameraFix() {
        GameObject fixedTarget = new GameObject();
        fixedTarget.transform.position = userCar.transform.position;
        fixedTarget.transform.eulerAngles = userCar.transform.eulerAngles;

        followCamera.target = fixedTarget.transform;
        followCamera.ChangeCameraByName("CarBack");
        followCamera.nowFollowData.useShake = false;
        ShowOutSideOver();
    }

    /// <summary>
    /// View name used in place of the normal camera while inside the tunnel.
    /// </summary>
    public string cameraSuiName = "CameraSui";

    /// <summary>
    /// Reads the current level's three star thresholds, then waits frame by frame until time falls
    /// to each one in turn, hiding BestStar3, BestStar2 and BestStar1. For example, with g3st 60,
    /// g2st 40 and time starting at 100, star 3 hides once time reaches 60 and star 2 once it
    /// reaches 40. Outside level mode time stays at 1, so every threshold of 1 or more is passed in
    /// the first frame.
    /// </summary>
    IEnumerator DetactTime() {
        s1Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st;
        s2Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st;
        s3Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st;
        while (time > s3Time) {
            yield return null;
        }
        UITween.HideTween("BestStar3");
        while (time > s2Time) {
            yield return null;
        }
        UITween.HideTween("BestStar2");
        while (time > s1Time) {
            yield return null;
        }

        UITween.HideTween("BestStar1");
    }

    /// <summary>
    /// Steps through the list for the current mode (MusicList_FreeMode with the "Freemode"
    /// playlist, MusicList_LevelMode with "LevelMode", MusicList with "InGame") and returns the
    /// clip name now playing, or an empty string when music has been switched off.
    /// </summary>
    public string PlayNextMuisc(int step = 1) {
        if (ModeInfo.GetSington().gameMode == NowGameMode.FreeMode) {
            nowMuiscIndex += step;
            if (enableCloseByRadioButton == false) {//不能用Button关闭音乐
                // When the radio button may not switch music off, the index wraps both ways. For
                // example, with 3 clips, stepping -1 from 0 gives (-1 + 3) % 3 = 2. Otherwise an
                // index past either end stops the playlist and sets it to -1, so the next +1 step
                // starts again at clip 0.
                nowMuiscIndex = (nowMuiscIndex + MusicList_FreeMode.Length) % MusicList_FreeMode.Length;
            }
            // Reaching index 0 restarts the mode's playlist before the clip is triggered, so the
            // music comes back after the stop state at -1.
            if (nowMuiscIndex >= 0 && nowMuiscIndex < MusicList_FreeMode.Length) {
                if (nowMuiscIndex == 0) {//播放列表
                    MasterAudio.StartPlaylist("PlaylistController", "Freemode");
                }
                MasterAudio.TriggerPlaylistClip("PlaylistController", MusicList_FreeMode[nowMuiscIndex]);
                return MusicList_FreeMode[nowMuiscIndex];
            }
            else {
                MasterAudio.StopPlaylist("PlaylistController");
                nowMuiscIndex = -1;
                return string.Empty;
            }
        }
        else if (ModeInfo.GetSington().gameMode == NowGameMode.LevelMode) {
            // Same stepping and off-state rules as the free-mode branch, over the level-mode list.
            nowMuiscIndex += step;
            if (enableCloseByRadioButton == false) {//不能用Button关闭音乐
                nowMuiscIndex = (nowMuiscIndex + MusicList_LevelMode.Length) % MusicList_LevelMode.Length;
            }
            if (nowMuiscIndex >= 0 && nowMuiscIndex < MusicList_LevelMode.Length) {
                if (nowMuiscIndex == 0) {//播放列表
                    MasterAudio.StartPlaylist("PlaylistController", "LevelMode");
                }
                MasterAudio.TriggerPlaylistClip("PlaylistController", MusicList_LevelMode[nowMuiscIndex]);
                return MusicList_LevelMode[nowMuiscIndex];
            }
            else {
                MasterAudio.StopPlaylist("PlaylistController");
                nowMuiscIndex = -1;
                return string.Empty;
            }
        }
        else {
            // Same stepping and off-state rules, for every mode other than free and level.
            nowMuiscIndex += step;
            if (enableCloseByRadioButton == false) {//不能用Button关闭音乐
                nowMuiscIndex = (nowMuiscIndex + MusicList.Length) % MusicList.Length;
            }
            if (nowMuiscIndex >= 0 && nowMuiscIndex < MusicList.Length) {
                if (nowMuiscIndex == 0) {//播放列表
                    MasterAudio.StartPlaylist("PlaylistController", "InGame");
                }
                MasterAudio.TriggerPlaylistClip("PlaylistController", MusicList[nowMuiscIndex]);
                return MusicList[nowMuiscIndex];
            }
            else {
                MasterAudio.StopPlaylist("PlaylistController");
                nowMuiscIndex = -1;
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Starts the playlist that matches the mode, with the same names that PlayNextMuisc uses.
    /// </summary>
    void PlayMusic() {
        if (ModeInfo.GetSington().gameMode == NowGameMode.FreeMode) {
            MasterAudio.StartPlaylist("PlaylistController", "Freemode");
        }
        else if (ModeInfo.GetSington().gameMode == NowGameMode.LevelMode) {
            MasterAudio.StartPlaylist("PlaylistController", "LevelMode");
        }
        else {
            MasterAudio.StartPlaylist("PlaylistController", "InGame");
        }
    }

    /// <summary>
    /// StopTime and ResetTime only toggle isPasue; physics and tweens keep running.
    /// </summary>
    public void StopTime() {
        isPasue = true;
    }

    public void ResetTime() {
        isPasue = false;
    }

    void Update() {

        if (isPasue) {
            return;
        }

        // Only level mode leaves decreaseTime true, so elsewhere time stays at its starting value
        // of 1.
        if (decreaseTime) {
            time = time - Time.deltaTime;
        }

        // The isFail guard makes the timeout fire once; the fail screen follows 1 s later.
        if (time <= 0 && !isFail) {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1f, ShowFail);
            MasterAudio.PlaySound("TimeOut");
        }
        // Accumulates the seconds spent in first-person view on the in-game mission.
        if(followCamera.nowFollowData.name == firstCameraViewName)
        {
            ingameMission.firstCameraKeepTime += Time.deltaTime;
        }

    }

    /// <summary>
    /// Shared end of both the timeout and the accident path; freezing time and setting isFail here
    /// also stops CarControl from turning control back on.
    /// </summary>
    void ShowFail() {
        isFail = true;
        ShowAD();
        TimeManager.scale = 0;
        uiCtrl.OpenFail();
        StorePosition();
    }

    /// <summary>
    /// Slows the game to half speed and shows "Accident!", with the fail screen 2 s later.
    /// </summary>
    void ShowOutSideOver() {
        TimeManager.scale = 0.5f;
        uiCtrl.ShowInfo("Accident!");
        DOVirtual.DelayedCall(2f, ShowFail);
        MasterAudio.PlaySound("TimeOut");
    }

    void MissionComplete(NotificationCenter.Notification note) {
        isWin = true;
        // Stopping the countdown keeps the remaining time fixed for the star and money
        // calculations in ShowWinUIRatemeCallBack.
        decreaseTime = false;
        TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete");
        DOVirtual.DelayedCall(2f, ShowWinUI);
    }

    /// <summary>
    /// Restores the view saved in PlayerPrefs "NowCamera", which defaults to index 0 when nothing
    /// has been saved.
    /// </summary>
    public void ResetCamera() {
        followCamera.ChangeCameraByName(cameraList[PlayerPrefs.GetInt("NowCamera")]);
    }

    /// <summary>
    /// A fade is used only when leaving the first-person view; otherwise the switch is a hard cut.
    /// </summary>
    public void ChangeGetOnBusCamera() {
        if (cameraList[nowCameraIndex] == firstCameraViewName) {
            followCamera.ChangeCameraByNameWithFade("GetOnBus", 0.5f, 0);
        }
        else {
            followCamera.ChangeCameraByName("GetOnBus");
        }
    }

    public void CameraNextChange() {
        // The view cannot be cycled without control or inside the tunnel.
        if (userCar.canControl == false)
            return;//不能转动镜头

        if (isInSuidao)
            return;

        nowCameraIndex++;
        // Wraps at the end; for example, with 4 views, index 3 goes to 4, which equals the length,
        // so it becomes 0.
        if (nowCameraIndex == cameraList.Length) {
            nowCameraIndex = 0;
        }
        PlayerPrefs.SetInt("NowCamera", nowCameraIndex);
        // The bus info panel is hidden in first-person view and shown in every other view.
        if (cameraList[nowCameraIndex] == firstCameraViewName) {
            UITween.HideTween("UIBusInfo");
        }
        else {
            UITween.ShowTween("UIBusInfo");
        }

        // The previous index is found with wrap-around: at index 0 with 4 views, (0 - 1 + 4) % 4 =
        // 3. The switch fades when first-person view is entered or left and is a hard cut
        // otherwise.
        if (cameraList[(nowCameraIndex - 1 + cameraList.Length) % cameraList.Length] == firstCameraViewName || cameraList[nowCameraIndex] == firstCameraViewName) {
            followCamera.ChangeCameraByNameWithFade(cameraList[nowCameraIndex], 0.5f, 0);
        }
        else {
            followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
        }
    }

    /// <summary>
    /// Enters the tunnel view; first-person view is kept as it is. Otherwise the index is stepped
    /// back one, so that the CameraNextChange in ExitSuiChangeCamera lands on the same view again:
    /// for example, index 2 becomes 1 in the tunnel and returns to 2 on exit.
    /// </summary>
    public void CameraChangeToSui() {
        Debug.Log("enter");
        isInSuidao = true;
        if (cameraList[nowCameraIndex] == firstCameraViewName) {
            Debug.Log("enter");
            return;
        }

        nowCameraIndex--;
        if (nowCameraIndex < 0) {
            nowCameraIndex += cameraList.Length;
        }
        if (isAtOnce) {
            followCamera.ChangeCameraByNameWithFade(cameraSuiName, 0.5f, 0);
        }
        else {
            followCamera.ChangeCameraByName(cameraSuiName);
        }
    }

    public void ExitSuiChangeCamera() {
        // The flag must be cleared before CameraNextChange, which returns at once while it is set.
        isInSuidao = false;
        if (followCamera.nowFollowData.name == firstCameraViewName) {
            Debug.Log("enter");
            return;
        }
        CameraNextChange();
    }

    /// <summary>
    /// 乘客视角位置按钮转向
    /// </summary>
    public void ChangeCameraByName(GameObject buttontarget) {
        // Every camera button is reset to normal before the pressed one is selected, so only one
        // shows as selected; the view name comes from the button's TwoStateButton.
        for (int i = 0; i < uiCtrl.cameraButtons.Length; i++) {
            uiCtrl.cameraButtons[i].ChangeToNormal();
        }
        nowCameraName = buttontarget.GetComponent<TwoStateButton>().buttonName;
        buttontarget.GetComponent<TwoStateButton>().ChangeToSelect();
        followCamera.ChangeCameraByName(nowCameraName);
    }

    /// <summary>
    /// Button 3 carries the back-view name; if the near back view is showing, the button is
    /// re-applied so the far view takes effect now, and otherwise it is used the next time the
    /// button is pressed.
    /// </summary>
    public void ChangeBackCameraFar() {
        uiCtrl.cameraButtons[3].buttonName = "CarBack2";
        if (followCamera.nowFollowData.name == "CarBack") {
            ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
        }
    }

    /// <summary>
    /// Mirror of ChangeBackCameraFar, switching button 3 back to the near view name.
    /// </summary>
    public void ChangeBackCameraNear() {
        uiCtrl.cameraButtons[3].buttonName = "CarBack";
        if (followCamera.nowFollowData.name == "CarBack2") {
            ChangeCameraByName(uiCtrl.cameraButtons[3].gameObject);
        }
    }

    /// <summary>
    /// Turns on the angled mode of the CarBackCameraDeal component on the follow camera.
    /// </summary>
    public void ChangeBackCameraAngle45() {
        followCamera.GetComponent<CarBackCameraDeal>().useAngel = true;
    }

    public void ChangeBackCameraAngle0() {
        if(followCamera != null)
            followCamera.GetComponent<CarBackCameraDeal>().useAngel = false;
    }

    /// <summary>
    /// Freezes game time before building the win screen.
    /// </summary>
    void ShowWinUI() {
        TimeManager.scale = 0;
        ShowWinUIRatemeCallBack();
    }

    /// <summary>
    /// Star bonus from the last level win in this scene, reused by SuccessGetAdditionRewoard;
    /// newStarNum holds the count of newly earned stars that it displays.
    /// </summary>
    private int bonue;
    private int newStarNum;



    /// <summary>
    /// Star 1 needs time above 0, star 2 time above g2st, and star 3 time above g3st, and each star
    /// adds 0.3 s to the delay before the menu. For example, time 50 with g2st 40 and g3st 60 gives
    /// 2 stars and a 1.6 s delay. The bonus is paid only for stars beyond the stored best: a stored
    /// 1 and an earned 2 with money 200 give bonue 400. When no new stars are earned, bonue and
    /// newStarNum keep their current values, which are 0 unless an earlier win in this scene set
    /// them.
    /// </summary>
    [ContextMenu("playwin")]
    void ShowWinUIRatemeCallBack() {
        ShowAD();
        uiCtrl.OpenWin();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        int starNum = 0;
        GDELevelDataData thisLevelDataData = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);
        float showTime = 1f;
        if (time > 0) {
            showTime += 0.3f;
            UITween.ShowTween("Star1");
            starNum++;
            thisLevelDataData.mission1Completed = true;

        }
        if (time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st) {
            UITween.ShowTween("Star2");
            showTime += 0.3f;
            starNum++;
            thisLevelDataData.mission2Completed = true;
        }
        if (time > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st) {
            UITween.ShowTween("Star3");
            showTime += 0.3f;
            starNum++;
            thisLevelDataData.mission3Completed = true;
        }

        if (starNum > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) {
            newStarNum = starNum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            bonue = (starNum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starNum;
        }

        // Unlocks the next level while the current level number is below the LevelData key count,
        // so the last level unlocks nothing.
        if (Main.Sington().GetUserData().nowlevel < Main.Sington().GetKeysBySchema("LevelData").Count)
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlock = true;

        uiCtrl.SetWinInfo(bonue                                                                         //bonuscout,
            , (int)time * Main.Sington().GetNowLevelData(level).exmoney                                 //timecoutpunt,
            , "x" + newStarNum + ",x" + Main.Sington().GetNowLevelData(level).money                     //starinfopunt,
            , "x" + (int)time + ",x" + Main.Sington().GetNowLevelData(level).exmoney                    //timeinfopunt
            , busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople);                              //targetcout
        // Money gains the star bonus, the whole seconds left times exmoney, and the passenger
        // reward. For example, bonue 400, time 37.8 with exmoney 10 (giving 370), and 5 passengers
        // at 100 (giving 500) add 1270.
        Main.Sington().GetUserData().money += bonue + (int)time * Main.Sington().GetNowLevelData(level).exmoney + busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople;

        // The menu waits for showTime, so the star tweens finish first.
        DOVirtual.DelayedCall(showTime, () => {
            ShowWinInfoMenu();
        });
        uiCtrl.SetGoodInfo(busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople
            , "x" + busRoadInfo.totalMissionPeopleCount.ToString() + ",x" + peopleRewardOnePeople);
        // This value is what the rewarded video pays out a second time: the passenger reward, as
        // RewordText shows it.
        bonusReward = busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople;//二倍奖励
    }
    /// <summary>
    /// Shows the win panel, and 0.5 s later reports the level to RatemeLevelHandler; the buttons
    /// appear only through its ShowWinInfoMenuButton callback.
    /// </summary>
    [ContextMenu("ShowWinInfoMenu")]
    public void ShowWinInfoMenu() {
        Debug.Log("ShowWinInfoMenu");
        UITween.ShowTween("winOver");
        DOVirtual.DelayedCall(0.5f, () => {
            RatemeLevelHandler.GetInstance().CompleteLevel(level.ToString(), ShowWinInfoMenuButton);
        });
        
    }

    public void ShowWinInfoMenuButton() {
        UITween.ShowTween("winOverButton");
    }

    public Text RewordText;
    /// <summary>
    /// Hides the claim button, pays bonusReward, then refreshes both summaries with the passenger
    /// reward doubled; RewordText shows the single, added amount.
    /// </summary>
    public void SuccessGetAdditionRewoard(GameObject rewardButton) {
        if (rewardButton != null) {
            rewardButton.SetActive(false);
        }
        GetVideoRew(bonusReward);
        uiCtrl.SetWinInfo(bonue                                                                             //bonuscout,
            , (int)time * Main.Sington().GetNowLevelData(level).exmoney                                     //timecoutpunt,
            , "x" + newStarNum + ",x" + Main.Sington().GetNowLevelData(level).money                         //starinfopunt,
            , "x" + (int)time + ",x" + Main.Sington().GetNowLevelData(level).exmoney //timeinfopunt
            , busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople * 2);                              //targetcout
        uiCtrl.SetGoodInfo(busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople * 2
            , "x" + busRoadInfo.totalMissionPeopleCount.ToString() + ",x" + peopleRewardOnePeople * 2);

        RewordText.text = (busRoadInfo.totalMissionPeopleCount * peopleRewardOnePeople).ToString();
        RewordText.gameObject.SetActive(true);
        UITween.SetTweenShow("RewardTextAnimation");
        UITween.ShowTween("RewardTextAnimation");
        MasterAudio.PlaySound("Buy");
    }

    /// <summary>
    /// Adds the given amount straight to the user's money and plays the purchase sound.
    /// </summary>
    public void GetVideoRew(int count) {
        Main.Sington().GetUserData().money += count;
        MasterAudio.PlaySound("Buy");
    }
    /// <summary>
    /// 禁用摇杆类型玩家控制输入
    /// </summary>
    /// <param name="flag"></param>
    public void CheckControlInputHelpers(bool flag) {
        // Enables or disables every cached dpad input helper, filling the cache first if it is
        // empty.
        if (controlInputHelper.Count == 0) {
            controlInputHelper.AddRange(GameObject.FindObjectsOfType<CnControls.DpadInputHelper>());
        }
        for (int i = 0; i < controlInputHelper.Count; i++) {
            controlInputHelper[i].enabled = flag;
        }
    }
    /// <summary>
    /// Pausing is ignored while the bus is not controllable, for example before the engine starts
    /// or after a win or fail.
    /// </summary>
    public void ShowPause() {
        if (!userCar.canControl)
            return;
        TimeManager.scale = 0;
        uiCtrl.OpenPause();
        CheckControlInputHelpers(false);
    }

    /// <summary>
    /// Always restores a time scale of 1, whatever it was before the pause.
    /// </summary>
    public void HidePause() {
        TimeManager.scale = 1;
        uiCtrl.ClosePause();
        CheckControlInputHelpers(true);
    }

    /// <summary>
    /// Lights the mission star, shows its success text and refreshes the star display;
    /// FailInGameMission does the reverse.
    /// </summary>
    public void CompleteInGameMission(int index) {
        ingameMission.OpenStar(index);
        uiCtrl.ShowMissionInfo(ingameMission.SucceedInfo(index), true);
        ingameMission.FreashStars();
    }

    public void FailInGameMission(int index) {
        ingameMission.CloseStar(index);
        uiCtrl.ShowMissionInfo(ingameMission.FailInfo(index), true);
        ingameMission.FreashStars();
    }

    /// <summary>
    /// HidePause first restores a scale of 1 and re-enables inputs; the scale is then set to 0.5
    /// and the result screen follows 2 s later.
    /// </summary>
    public void FreeModeComplete() {//自由模式任务完成
        HidePause();
        isWin = true;
        TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete");
        DOVirtual.DelayedCall(2f, ShowResult);
    }

    /// <summary>
    /// Stops the bus and removes control, then fills the result texts at 100 per checkpoint: 7
    /// checkpoints give "700", "x7" and "x100". Money is not changed here.
    /// </summary>
    public void ShowResult() {
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        userCar.canControl = false;
        uiCtrl.rewardmoney.text = getNum * 100 + "";
        uiCtrl.guideNum.text = "x" + getNum;
        uiCtrl.guidePrice.text = "x100";
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialAd);
        uiCtrl.OpenResult();

    }

    public void OnExit() {
        FreeModeComplete();
    }

    //自由模式直接失败退出
    public void OnExit2() {
        // Returns when control is already off, so repeated presses schedule the result screen only
        // once; isWin is set first, which also keeps CarControl from turning control back on.
        if (!CarControl)
            return;
        isWin = true;
        CarControl = false;
        TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete");
        DOVirtual.DelayedCall(2f, ShowResult);
    }

    /// <summary>
    /// The time scale is reset to 1 before loading, because a win, fail or pause may have left it
    /// at 0, and the navigation markers are hidden first.
    /// </summary>
    public void OnMenu() {
        StorePosition();
        TimeManager.scale = 1;
        ClearExtraPoint();
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnLevelSelect() {
        StorePosition();
        TimeManager.scale = 1;
        ClearExtraPoint();
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnReset() {
        StorePosition();
        TimeManager.scale = 1;
        ClearExtraPoint();
        // Reloads the currently loaded scene through the loading screen.
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    /// <summary>
    /// Unlike the other exits, this one does not call StorePosition or ClearExtraPoint.
    /// </summary>
    public void OnNextLevel() {
        TimeManager.scale = 1;
        Loading.LoadScene("Garage","Loading");
    }

    public void ToggleSkipButton(bool flag) {
        // Kills any DOTween tween with the id "ToggleSkipButton" without completing it, so one
        // still running does not act after this call.
        DOTween.Kill("ToggleSkipButton", false);
        if (uiCtrl.skipWalkingAnimationButton != null) {
            Debug.Log("ToggleSkipButton " + flag + " --> Time " + Time.time);
            uiCtrl.skipWalkingAnimationButton.gameObject.SetActive(flag);
        }
    }
    /// <summary>
    /// 跳过散客走路过程
    /// </summary>
    public void SkipWalk() {
        // Hides the button, then plays the black transition with the bus's SkipWalk as its
        // callback.
        ToggleSkipButton(false);
        if (busRoadInfo != null) {
            LPHintInfo.HintInfoManage.PlayBlackEffect(busRoadInfo.SkipWalk);
        }
    }
    /// <summary>
    /// 玩家是否在操控
    /// </summary>
    public bool CarControl {
        // Reads straight through to the bus controller's canControl.
        get {
            return userCar.canControl;
        }
        set {
            // Once the run has failed or been won, enabling is refused, while disabling always
            // goes through.
            if ((isFail || isWin) && value) {
                return;//诊断不可控制
            }
            userCar.canControl = value;
            // The on-screen controls are shown and hidden together with control.
            if (controlRoot != null) {
                controlRoot.SetActive(value);
                if (dpadAxis.Count == 0) {
                    dpadAxis.AddRange(controlRoot.GetComponentsInChildren<CnControls.DpadAxis>(true));
                }
                // Each dpad axis that still tracks a finger (LastFingerId not -1) is released, so
                // no direction stays pressed across the toggle.
                for (int i = 0; i < dpadAxis.Count; i++) {
                    if (dpadAxis[i].LastFingerId != -1)
                        dpadAxis[i].TryRelease(dpadAxis[i].LastFingerId);
                }
            }

            // In level mode the countdown runs only while the player has control, so time spent at
            // the engine prompt or with control removed is not counted.
            if (ModeInfo.GetSington().gameMode == NowGameMode.LevelMode) {
                decreaseTime = value;
            }
        }
    }

    /// <summary>
    /// The reward popup shows 100 in every mode, but only free mode counts the checkpoint toward
    /// the result payout.
    /// </summary>
    public void OnFreeModeCheckPointEnter() {
        uiCtrl.ShowReward(100);
        if (ModeInfo.GetSington().gameMode == NowGameMode.FreeMode) {
            getNum++;
        }
    }

    /// <summary>
    /// Set by other components; the door buttons do nothing while these are null.
    /// </summary>
    public UnityAction openDoorAction;
    public UnityAction closeDoorAction;

    /// <summary>
    /// The button is disabled for 0.5 s against double taps, then re-enabled, hidden, and the
    /// action is invoked.
    /// </summary>
    public void OpenDoor() {
        if (openDoorAction != null) {
            UITween.ShowTween("OpenDoor");
            uiCtrl.openDoorButton.GetComponent<Button>().interactable = false;
            DOVirtual.DelayedCall(0.5f, () => {
                uiCtrl.openDoorButton.GetComponent<Button>().interactable = true;
                uiCtrl.ToggleButton(uiCtrl.openDoorButton, false);
                openDoorAction();
            });
        }
    }

    /// <summary>
    /// Same sequence as OpenDoor, for the close button and closeDoorAction.
    /// </summary>
    public void CloseDoor() {
        if (closeDoorAction != null) {
            UITween.ShowTween("CloseDoor");
            uiCtrl.closeDoorButton.GetComponent<Button>().interactable = false;
            DOVirtual.DelayedCall(0.5f, () => {
                uiCtrl.closeDoorButton.GetComponent<Button>().interactable = true;
                uiCtrl.ToggleButton(uiCtrl.closeDoorButton, false);
                closeDoorAction();
            });
        }
    }

    /// <summary>
    /// Makes the engine-start prompt appear at most once per scene instance.
    /// </summary>
    bool enginIsStart;

    /// <summary>
    /// Shows the start button and removes control until EngineClicked.
    /// </summary>
    public void ShowEnginStart() {
        if (!enginIsStart) {
            Debug.Log("set engin start--->");
            uiCtrl.ToggleButton(uiCtrl.enginStarButton, true);
            CarControl = false;
            enginIsStart = true;
        }
    }

    /// <summary>
    /// Its showTime sets how long EngineClicked waits before giving control.
    /// </summary>
    public UITween engineTween;

    /// <summary>
    /// The button is locked at once, and control returns only after the start tween's showTime.
    /// </summary>
    public void EngineClicked() {
        uiCtrl.enginStarButton.GetComponent<Button>().interactable =false;
        UITween.ShowTween("EnginStart");
        MasterAudio.PlaySound("EnginStart");
        DOVirtual.DelayedCall(engineTween.showTime, () => {
            uiCtrl.ToggleButton(uiCtrl.enginStarButton, false);
            CarControl = true;
        });
    }

    //用于自动寻路
    public TrafficNavigation trafficNavitation;
    /// <summary>
    /// Map passed to the navigation path configuration before a route is added.
    /// </summary>
    public MiniMap minimap;

    /// <summary>
    /// Clears the previous route's markers first, then routes from the bus to the target on the
    /// minimap.
    /// </summary>
    [ContextMenu("gototarget")]
    public void GoTarget(GameObject target) {
        ClearExtraPoint();
        trafficNavitation.mapNavigationPathConfigure.map = minimap;
        trafficNavitation.AddNavigation(userCar.transform, target.transform, NavigationOption.Map);
    }

    /// <summary>
    /// Passed with the camera list to the screenshot manager.
    /// </summary>
    public Button screenShootButton;

    public void GetScreenshotWithCameraList() {
        MobileScreenshotManager.Instance().GetScreenshot(cameraListShoot, screenShootButton);
    }

    /// <summary>
    /// Moves the bus 0.5 units above the nearest traffic point and stops it; the returned distance
    /// is not used.
    /// </summary>
    [ContextMenu("getnearstpoint")]
    public void GetNearstPoint() {
        Vector3 outpoint = Vector3.zero;
        float distance = 0;
        TrafficNavigation.GetNearstPointTraffic(userCar.transform.position, out outpoint, out distance);
        userCar.transform.position = new Vector3(outpoint.x, outpoint.y + 0.5f, outpoint.z);
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    public void ClearExtraPoint() {
        // Only entry 0's straight and dot markers are hidden, with null items skipped, before the
        // whole list is cleared.
        if (trafficNavitation.targetNavigationList.Count == 0)
            return;
        for (int i = 0; i < trafficNavitation.targetNavigationList[0].mapNavigation.straightItems.Count; i++) {
            if (trafficNavitation.targetNavigationList[0].mapNavigation.straightItems[i] != null)
                trafficNavitation.targetNavigationList[0].mapNavigation.straightItems[i].SetActive(false);
        }
        for (int i = 0; i < trafficNavitation.targetNavigationList[0].mapNavigation.dotItems.Count; i++) {
            if (trafficNavitation.targetNavigationList[0].mapNavigation.dotItems[i] != null)
                trafficNavitation.targetNavigationList[0].mapNavigation.dotItems[i].SetActive(false);
        }
        trafficNavitation.targetNavigationList.Clear();
        Debug.Log("clear---->");
    }
}

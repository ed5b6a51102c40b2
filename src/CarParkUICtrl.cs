/*
 * Runs the in-game UI for sandbox mode: it moves the camera between the player's car and a mission
 * selection panel anchored in the scene, shows or hides the driving controls, and opens the pause,
 * win, fail, result and reward panels. Start calls StartGame two seconds later, which runs either
 * the first-station flow or the resume flow. goNextSationEvent chains mission callbacks:
 * departure, boarding, drop-off, reward display, then the level rating, whose callback goes back
 * to the selection panel. The isstart flag skips the ad on the first panel switch, and isShowFail
 * keeps the fail panel from opening twice.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using DarkTonic.MasterAudio;

public class CarParkUICtrl : MonoBehaviour
{
    public CarParkGameRule gameRule;
    public MissionInfoUI missionInfoUI;
    public Text gameTimeText;
    public Text infoText;

    public GameObject pause;
    public GameObject win;
    public GameObject fail;

    public Text starBonue;
    public Text timeBonus;
    public Text goodsBonus;
    public Text totalBonus;
    public Text starInfo;
    public Text timeInfo;
    public Text goodInfo;
    public Text singleStar;
    public Text singleTime;
    public Text bestTime;
    public GameObject blackmask;
    public bool isShowFail;
    public GameObject[] ctrls;
    //大地图
    public TwoStateButton[] cameraButtons;
    public Button skipWalkingAnimationButton;
    public Text passenge;
    public Text cashAnimText;

    public GetRewardAnim cashAnim;

    public MapSelectUIControl missionUiControl;
    public Transform sceneSelectPanel;

    public eeGames.Widget.WidgetManager widgetManager;

    public UnityStandardAssets.ImageEffects.Blur blurEffect;

    public GameObject tip;
    public OiShowlPanel oilShowObj;
    public GameObject freeTipsPrefabs;

    public GameObject result;
    public Text rewardmoney;
    public Text guideNum;
    public Text guidePrice;
    public GameObject quitButton;

    public ModeUIControl modelUIControl;

    public ShowRewardInfoFill showReward;
    public int nowGameGetMoney;
    public bool isstart = true;
    public Text OverInfo;

    public GameObject enginStarButton;
    public GameObject openDoorButton;
    public GameObject closeDoorButton;

    public List<GameObject> gameUIControl = new List<GameObject>();
    public int unlockPrice = 100;

    void Start()
    {
        // The mission map is hidden after a 0.3 second DOTween delay rather than at once.
        DOVirtual.DelayedCall(0.3f,()=>{
            missionUiControl.gameObject.SetActive(false);
        });
        FreashCtrl();
        ToggleButton(closeDoorButton,false);
        ToggleButton(openDoorButton,false);
        // StartGame is invoked by its name as a string, so renaming that method would stop it from
        // running without any compile error.
        Invoke("StartGame",2);
    }
    // 前三个关卡会自动出现提示
	public void showleve1Tip(int num){
        // The key is "FristTimeTip" plus num. The flag is saved before the tip is created, so each
        // numbered tip is shown at most once per saved profile.
        if (PlayerPrefs.GetInt ("FristTimeTip"+num, 0) == 0) {
			PlayerPrefs.SetInt ("FristTimeTip"+num, 1);
			// Only the newest tip instance is kept here, and destroyTip removes only that one.
			tip = Instantiate (Resources.Load ("IngameTip"+num))as GameObject;
		}
	}

	public void destroyTip(){
		if (tip != null) {
			Destroy (tip);
		}
	}
    /// <summary>
    /// 切换到选关镜头
    /// </summary>
    public void changeCameraToScenePanel()
    {
        // isstart starts true, so the first call just clears the flag; every later call shows an
        // ad first.
        if (!isstart)
        {
            CarParkGameRule.single.ShowAD();
        }
        else
        {
            isstart = false;
        }

        // The car is stopped and the driving UI hidden before the panel appears.
        stopCar();
        HideGameUI();
        sceneSelectPanel.gameObject.SetActive (true);
		// 玩家角色处于等车状态是，将关卡选择面板放置在公交站场景中
		sceneSelectPanel.parent = ((BusMissionItem)BusMissionManage.single.nextMission).inSceneUIPosition;

		sceneSelectPanel.localPosition = Vector3.zero;
		sceneSelectPanel.localRotation = Quaternion.identity;

		// The follow camera targets the panel and switches to the camera named "UiCamera".
		gameRule.followCamera.target = sceneSelectPanel;
		gameRule.followCamera.ChangeCameraByName ("UiCamera",true);
        // Needs a GarageRedShow on this same GameObject.
        GetComponent<GarageRedShow>().FreshState();
    }

    /// <summary>
    /// 切换到玩家小车镜头
    /// </summary>
    public void changeCameraToCar()
    {
        sceneSelectPanel.gameObject.SetActive(false);
        gameRule.followCamera.target = gameRule.userCar.transform;
        // The first entry of cameraList serves as the driving view.
        gameRule.followCamera.ChangeCameraByName(gameRule.cameraList[0], true);
    }
    public void stopCar()
    {
        // Both the physics velocity and the car script's speed value are zeroed.
        CarParkGameRule.single.userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        CarParkGameRule.single.userCar.speed = 0;
    }

    public void openMissionMapPanel(){
		destroyTip ();
        HideGameUI();
        missionUiControl.gameObject.SetActive(true);
        
        missionUiControl.bgObj.SetActive (false);
        UITween.HideTween("next");
        blurEffect.enabled = true;
        missionUiControl.bgObj.SetActive (true);
		// openInitMissionPanel runs 0.1 seconds after the panel has been activated.
		DOVirtual.DelayedCall (0.1f, () => {
			MapSelectCreater.single.openInitMissionPanel();
		});
    }

    public void closeMissionMapPanel(){
        // bgObj is turned off, then back on after the panel is deactivated, so it is active again
        // the next time the panel opens.
        missionUiControl.bgObj.SetActive(false);
        destroyTip();
        missionUiControl.gameObject.SetActive(false);
        missionUiControl.bgObj.SetActive (true);
		blurEffect.enabled = false;
    }

	public void showtip2(){
		// Same one-time pattern as showleve1Tip, using the key "Tip2show".
		if (PlayerPrefs.GetInt ("Tip2show", 0) == 0) {
			PlayerPrefs.SetInt ("Tip2show", 1);
			tip = Instantiate (Resources.Load ("Tip2"))as GameObject;
		}
	}

	public void goNextSationEvent(){
		closeMissionMapPanel ();
		destroyTip ();
		MapSelectCreater.single.refreshMiniMapPoint(false);
		// 提前处理下一个任务,判断下一个任务的起始站点在哪个场景中
		BusMissionManage.single.FillNextMission(MapSelectCreater.single.currentMissionNum);
		changeCameraToCar ();
		// 让通勤车开往前往下个任务站点的行驶方向，并在结束之后处理下一个任务
        BusMissionManage.single.NowMissionStartGetOn(() =>
        {
            //有任务的显示
            ShowGameUI();
            CarParkGameRule.single.ShowEnginStart();
            //准备下个mission的接人
            BusMissionManage.single.nextMissionStartWaitGetOn();
            // On drop-off, the previous mission is reset if there is one. The UI is hidden and the
            // reward info plays; after that, the rating step runs, and its callback returns to the
            // selection panel. ShowFreeTips runs as soon as showLevelRate returns.
            BusMissionManage.single.NextMissionStartGetOff(() =>
            {
                if (BusMissionManage.single.previousMission != null)
                {
                    BusMissionManage.single.previousMission.MissionReset();
                }
                //开始准备到达医院的送客
                HideGameUI();
                showReward.ShowInfo(() =>
                {
                    //reward anim
                    // 完成任务需要检索评分条件
                    showLevelRate(ShowChooseMission);
                    Debug.Log("Money :" + Main.Sington().GetUserData().money);
                    ShowFreeTips();
                });

            }, false);
        }, true);
	}

	//初始化游戏开始 目前修改关卡逻辑调用这个.
    public void StartGame()
    {
        // Only sandbox mode runs any flow here; other modes leave the scene as it is.
        if (ModeInfo.GetSington().gameMode == NowGameMode.SandBoxMode)
        {
            //先显示第一个车站
            if (BusMissionManage.single.nowMissionState==MissionState.PreStart)
            {
                changeCameraToScenePanel();
                HideGameUI();
                openMissionMapPanel();

                MapSelectCreater.single.initMapPosition();
                showleve1Tip(2);
                //主角等车
                BusMissionManage.single.NowMissionStartWaitGetOn();
            }else {

                // Resuming: the camera goes back to the car and the next mission's boarding and
                // drop-off are queued. Here the previous mission is reset after the reward display
                // starts.
                HideChooseMission();
                //下一辆到达上客
                BusMissionManage.single.nextMissionStartWaitGetOn();
                MapSelectCreater.single.refreshMiniMapPoint(true);
                Debug.Log("start game--->");
                BusMissionManage.single.NextMissionStartGetOff(()=>{
                    showReward.ShowInfo(()=>{
                        showLevelRate(ShowChooseMission);
                    });
                    if(BusMissionManage.single.previousMission!=null)
                        {BusMissionManage.single.previousMission.MissionReset();}
                },false);
                CarParkGameRule.single.ShowEnginStart();
            }
        }
    }

    public void showLevelRate(UnityAction callback)
    {
        // The level id is the played count plus one, as a string; for example, 4 played levels
        // gives "5".
        RatemeLevelHandler.GetInstance().CompleteLevel((RatemeLevelHandler.PlayedLevelCount() + 1).ToString(),callback);
    }

    public void ShowChooseMission()
    {
        changeCameraToScenePanel();
    }

    public void HideChooseMission() {
        missionUiControl.gameObject.SetActive(false);
        changeCameraToCar();
    }

    public void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    public void ClosePause()
    {
        FreashCtrl();
        UITween.HideTween("Pause");

        // The pause object is deactivated 0.5 seconds later so the hide tween has time to play.
        DOVirtual.DelayedCall(0.5f, () => {
            pause.SetActive(false);
        });

    }


    public void OpenFail()
    {
        // This class never clears isShowFail, so the fail panel opens only once for as long as it
        // stays set.
        if (!isShowFail)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
    }



    public void FreashCtrl()
    {
        // Sends the "FreashCtrl" notification with this object as sender; the listeners decide
        // what to refresh.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashCtrl");
    }


    public void OpenWin()
    {
        Debug.Log(">>>>>>>>>OpenWin");

        win.SetActive(true);
        UITween.ShowTween("win");


    }

    public string GetTimeString(float mtime)
    {
        // Example: 125.7 gives min 2 and sec 5, so the result is "02:05". Times of 100 minutes or
        // more show three minute digits.
        int min = (int)(mtime / 60);
        int sec = (int)(mtime - min * 60);
        return min.ToString("00") + ":" + sec.ToString("00");

    }

    public void SetWinInfo(int starB, int timeB, string starsinfoB, string timeinfoB,int Personbonus)
    {
        starBonue.text = string.Empty + starB;
        timeBonus.text = string.Empty + timeB;
        // The total is starB + timeB; for example, 30 and 20 give 50.
        totalBonus.text = string.Empty + (starB + timeB);

        // Each info string needs at least one comma. The part before it goes to the info label and
        // the part after it goes to the single label.
        string[] starinfo = starsinfoB.Split(',');
        starInfo.text = starinfo[0];
        singleStar.text = starinfo[1];
        string[] timeinfo = timeinfoB.Split(',');
        timeInfo.text = timeinfo[0];
        singleTime.text = timeinfo[1];
    }
    public void SetGoodInfo(int goodNumber_, string goodInfo_)
    {
        goodsBonus.text = goodNumber_.ToString();
        string[] goodinfo = goodInfo_.Split(',');
        goodInfo.text = goodinfo[0];
        // The second part goes to the Text under goodInfo's first child, so that child must exist.
        goodInfo.transform.GetChild(0).GetComponentInChildren<Text>().text = goodinfo[1];
    }

    void Update()
    {
        FreashTime();
    }



    public void ShowInfo(string info)
    {

        infoText.text = info;

        OverInfo.text = info;
        UITween.ShowTween("ShowInfo");

    }
    public void ShowMissionInfo(string info, bool issuccess)
    {

        missionInfoUI.ShowInfo(info, issuccess);

    }


    void FreashTime()
    {
        // Same mm:ss formatting as GetTimeString. The fill ratio is time divided by maxTime, and a
        // maxTime of zero makes this float division infinite or NaN.
        int min = (int)(gameRule.time / 60);
        int sec = (int)(gameRule.time - min * 60);
        gameTimeText.text = min.ToString("00") + ":" + sec.ToString("00");

        gameRule.timeFill.ChangeValue(gameRule.time / gameRule.maxTime);
        // The passenger text updates only while busRoadInfo exists; otherwise it keeps its last
        // value.
        if (CarParkGameRule.single.busRoadInfo != null)
            passenge.text = CarParkGameRule.single.busRoadInfo.PeopleInfoStr;

    }


    public void ShowGameUI()
    {
      
        print("showgameui***************");
        // The driving controls belong to the car's CarMachineCtrl, not to gameUIControl, so they
        // are switched separately.
        CarParkGameRule.single.userCar.GetComponent<CarMachineCtrl>().carControlUi.gameObject.SetActive(true);
        for (int i = 0; i < gameUIControl.Count; i++)
        {
            gameUIControl[i].SetActive(true);
        }
    }

    public void HideGameUI()
    {
        // Hiding also destroys the oil panel, and ShowGameUI does not create it again.
        oilShowObj.destroyOilShowPanel();
        CarParkGameRule.single.userCar.GetComponent<CarMachineCtrl>().carControlUi.gameObject.SetActive(false);
        for (int i = 0; i < gameUIControl.Count; i++)
        {
            gameUIControl[i].SetActive(false);
        }
    }

    public void ShowReward(int reward)
    {
        cashAnimText.text = "+" + reward.ToString();
        cashAnim.PlayAnim();
        // The money is added only after the cash animation ends, and the sound plays at the same
        // moment.
        DOVirtual.DelayedCall(cashAnim.animTime, () =>
        {
            Main.Sington().GetUserData().money += reward;
			MasterAudio.PlaySound ("Buy");
        });

    }
    /// <summary>
    /// UI Control 
    /// </summary>
    public void OpenResult()
    {
        Debug.Log(">>>>>>>>>OpenResult");

        result.SetActive(true);
        UITween.ShowTween("Result");
    }

    [ContextMenu("ShowFreeTips")]
    public void ShowFreeTips() {
        // Creates a new tips object on each call while money is at least unlockPrice (default 100)
        // and "canunlock" is 0 or unset.
        if (Main.Sington().GetUserData().money >= unlockPrice && PlayerPrefs.GetInt("canunlock") == 0)
        {
            Instantiate(freeTipsPrefabs);
        }
    }
    public void ToggleButton(GameObject button, bool flag){
        button.SetActive (flag);
    }
}

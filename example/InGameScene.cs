/*
 * Builds the in-game round scene in code. CarParkGameRule and CarParkUICtrl are the hubs, and most
 * buttons and texts are wired into one of them. It makes the camera with its named follow views,
 * the HUD with bus info, missions, mini map, driving controls and round buttons, the sandbox
 * mission map and stop panel, and the pause, win, fail and result screens. Tw creates UI objects
 * carrying a UITween, and Maps gives a ChangeMiniMap two map images; both the mini map and the
 * mission map use it. Kit.Begin runs first and Kit.Wire near the end, and the free-mode tips
 * prefab is loaded after wiring.
 */
using CnControls;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// "ingame 3" as its scene holds it: the round's rule and interface, the camera and its views, the HUD and its
// buttons, the mini map with the route, the mission map and stop panel, the pause, win, fail and result screens.
public static class InGameScene
{
	public static void Build()
	{
		Kit.Begin();
		CarParkGameRule rule = Kit.Add<CarParkGameRule>("CarParkGameRule");
		CarParkUICtrl ui = Kit.Add<CarParkUICtrl>("CarParkUICtrl");
		Transform c = Kit.Ui("Canvas").transform;

		GameObject cam = Kit.Obj("MainCamera");
		cam.tag = "MainCamera";
		rule.cameraListShoot.Add(cam.AddComponent<Camera>());
		SmoothFollow follow = cam.AddComponent<SmoothFollow>();
		cam.AddComponent<CarBackCameraDeal>();
		cam.AddComponent<Blur>().enabled = false;
		string[] views = { "CarLeft", "CarRight", "FristCamera", "CarBack", "CarBack2", "UiCamera", "GetOnBus", "CameraSui" };
		// The offsets are flattened triples, view i taking o[3i] to o[3i+2]. CarBack (i = 3) gets
		// (0, 4, -10) and is the only view with shake, and CarBack2 gets (0, 6, -16).
		int[] o = { -6, 3, 0, 6, 3, 0, 0, 2, 3, 0, 4, -10, 0, 6, -16, 0, 1, -4, 5, 2, 3, 0, 2, -5 };
		for (int i = 0; i < views.Length; i++)
			follow.followDatas.Add(new FollowData { name = views[i], offset = new Vector3(o[3 * i], o[3 * i + 1], o[3 * i + 2]), lookOffset = new Vector3(0, 1, 10), useShake = i == 3 });
		// Only the first four views are switchable from the HUD. The loop at 585 reads four
		// entries, so this list must hold at least four names.
		rule.cameraList = new[] { "CarLeft", "CarRight", "FristCamera", "CarBack" };
		rule.MusicList = new[] { "InGame1", "InGame2" };
		rule.MusicList_FreeMode = new[] { "Free1", "Free2", "Free3" };
		rule.MusicList_LevelMode = new[] { "Level1", "Level2" };
		Kit.Add<MissionArrow>("MissionArrow", cam.transform).gameObject.AddComponent<MeshRenderer>();
		TrafficNavigation nav = Kit.Add<TrafficNavigation>("TrafficNavigation");
		Kit.Add<TruckUi>("TruckUi");
		Kit.Add<ModeUIControl>("ModeUI");
		Kit.Add<WidgetManager>("WidgetManager");

		// the HUD: bus info, objectives, mini map, controls and the round's buttons
		Transform hud = Kit.Ui("HUD", c).transform, info = Tw("UIBusInfo", hud);
		ui.gameUIControl.Add(hud.gameObject);
		ui.gameTimeText = Kit.Text("Time", info);
		ui.passenge = Kit.Text("Passengers", info);
		Kit.Image("TimeFill", info).gameObject.AddComponent<FillImage>();
		for (int i = 1; i <= 3; i++)
			Tw("BestStar" + i, info);
		InGameMission mission = Kit.Add<InGameMission>("InGameMission", hud);
		mission.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
			mission.stars[i] = Kit.Image("MissionStar" + (i + 1), mission.transform, false).gameObject;
		mission.succeedInfos = new[] { "First-person drive done!", "No crash!", "Passengers on board!" };
		mission.failInfos = new[] { "First-person drive failed", "Crashed", "Passengers left behind" };
		MissionInfoUI missionInfo = Kit.Add<MissionInfoUI>("MissionInfo", hud, false);
		missionInfo.infoText = Kit.Text("MissionText", missionInfo.transform);
		// ShowInfo is active but starts hidden through its tween, so the info text is ready to be
		// shown.
		ui.infoText = Kit.Text("Info", Tw("ShowInfo", hud, true, true));
		ui.cashAnimText = Kit.Text("Cash", Kit.Add<GetRewardAnim>("CashAnim", hud, false).transform);
		Kit.Add<OiShowlPanel>("OilShow", hud);
		MiniMap map = Kit.Ui("MiniMap", hud).AddComponent<MiniMap>();
		// Maps returns the ChangeMiniMap so its miniMap can be set to the map it sits on.
		Maps("MiniMap", map.gameObject.AddComponent<ChangeMiniMap>(), map.transform).miniMap = map;
		Tw("next", hud);
		map.busMarker = (RectTransform)Kit.Image("BusMarker", map.transform).transform;
		nav.mapNavigationPathConfigure.straightItem = Kit.Image("RouteLine", map.transform, false).gameObject;
		nav.mapNavigationPathConfigure.dotItem = Kit.Image("RouteDot", map.transform, false).gameObject;
		rule.controlRoot = Kit.Ui("Controls", c);
		ui.ctrls = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Index 0 is the steering pad and 1 the pedal pad. Both carry DpadInputHelper and
			// DpadAxis.
			ui.ctrls[i] = Kit.Ui(i == 0 ? "DpadSteer" : "DpadPedal", rule.controlRoot.transform);
			ui.ctrls[i].AddComponent<DpadInputHelper>();
			ui.ctrls[i].AddComponent<DpadAxis>();
		}
		ui.enginStarButton = Kit.Button("EngineButton", hud, rule.EngineClicked, false).gameObject;
		// The engine-start tween sits on a child of the engine button, which starts inactive. Its
		// showTime is set to 1 just below.
		rule.engineTween = Tw("EnginStart", ui.enginStarButton.transform, true, true).GetComponent<UITween>();
		rule.engineTween.showTime = 1;
		ui.openDoorButton = Kit.Button("OpenDoorButton", hud, rule.OpenDoor).gameObject;
		ui.closeDoorButton = Kit.Button("CloseDoorButton", hud, rule.CloseDoor).gameObject;
		Tw("OpenDoor", hud, true, true);
		Tw("CloseDoor", hud, true, true);
		ui.skipWalkingAnimationButton = Kit.Button("SkipButton", hud, rule.SkipWalk);
		rule.screenShootButton = Kit.Button("ScreenshotButton", hud, rule.GetScreenshotWithCameraList);
		ui.quitButton = Kit.Button("QuitButton", hud, rule.OnExit2).gameObject;
		Kit.Button("PauseButton", hud, rule.ShowPause);
		Kit.Button("CameraButton", hud, rule.CameraNextChange);
		Kit.Button("MusicButton", hud, () => rule.PlayNextMuisc());
		Kit.Button("RoadButton", hud, rule.GetNearstPoint);
		Kit.Button("ResetPositionButton", hud, rule.OnResetPosition);
		Kit.Button("BackFarButton", hud, rule.ChangeBackCameraFar);
		Kit.Button("BackNearButton", hud, rule.ChangeBackCameraNear);
		Kit.Button("Angle45Button", hud, rule.ChangeBackCameraAngle45);
		Kit.Button("Angle0Button", hud, rule.ChangeBackCameraAngle0);
		ui.cameraButtons = new TwoStateButton[4];
		for (int i = 0; i < 4; i++)
		{
			Button b = null;
			// b is declared before the call so the lambda can capture it. The lambda reads b only
			// on click, after Kit.Button has assigned it, and each iteration has its own b.
			b = Kit.Button(rule.cameraList[i] + "Button", hud, () => rule.ChangeCameraByName(b.gameObject));
			ui.cameraButtons[i] = b.gameObject.AddComponent<TwoStateButton>();
			ui.cameraButtons[i].buttonName = rule.cameraList[i];
		}
		Kit.Obj("freeModeShow", hud, false);
		Kit.Obj("proModeShow", hud, false);
		Kit.Obj("freeModeUnLockTip", hud, false);
		// The final point sits at the scene root, not in the HUD, and starts inactive.
		Kit.Obj("finalPoint", null, false);

		// the sandbox's mission map (active while the scene loads), stop panel and drop-off reward
		MapSelectUIControl mapUi = Kit.Ui("MissionMap", c).AddComponent<MapSelectUIControl>();
		mapUi.bgObj = Kit.Image("MapBg", mapUi.transform).gameObject;
		MapSelectCreater creater = mapUi.gameObject.AddComponent<MapSelectCreater>();
		creater.mapContent = (RectTransform)Kit.Ui("MapContent", mapUi.transform).transform;
		creater.stationText = Kit.Text("Station", mapUi.transform);
		creater.nodePrefab = Kit.Button("MapNode", creater.mapContent, null, false).gameObject;
		// The mission map's images go under mapContent. isMiniMap is then set false for it.
		ChangeMiniMap missionMap = Maps("MissionMap", mapUi.gameObject.AddComponent<ChangeMiniMap>(), creater.mapContent);
		missionMap.isMiniMap = false;
		missionMap.mapSelectCreater = creater;
		Kit.Text("MapNodeName", creater.nodePrefab.transform);
		Kit.Button("GoButton", mapUi.transform, ui.goNextSationEvent);
		// The stop panel sits at the scene root rather than under the canvas and starts inactive.
		ui.sceneSelectPanel = Kit.Ui("StopPanel", null, false).transform;
		Kit.Button("ChooseStopButton", ui.sceneSelectPanel, ui.openMissionMapPanel);
		ui.gameObject.AddComponent<GarageRedShow>().red = Kit.Image("GarageRed", ui.sceneSelectPanel).gameObject;
		ShowRewardInfoFill reward = Kit.Ui("RewardInfo", c, false).AddComponent<ShowRewardInfoFill>();
		reward.peopleText = Kit.Text("DropOffCount", reward.transform);
		reward.rewardText = Kit.Text("DropOffReward", reward.transform);

		// pause: resume, the exits
		Transform pause = Tw("Pause", c, false);
		ui.pause = pause.gameObject;
		Kit.Button("ResumeButton", pause, rule.HidePause);
		Kit.Button("MenuButton", pause, rule.OnMenu);
		Kit.Button("ResetButton", pause, rule.OnReset);
		Kit.Button("LevelSelectButton", pause, rule.OnLevelSelect);
		Kit.Button("ExitButton", pause, rule.OnExit);

		// win: stars, the bonus sums, then the buttons
		Transform win = Tw("win", c, false), over = Tw("winOver", win), buttons = Tw("winOverButton", win);
		ui.win = win.gameObject;
		for (int i = 1; i <= 3; i++)
			Tw("Star" + i, win);
		ui.starBonue = Kit.Text("StarBonus", over);
		ui.timeBonus = Kit.Text("TimeBonus", over);
		ui.goodsBonus = Kit.Text("PassengerBonus", over);
		ui.totalBonus = Kit.Text("TotalBonus", over);
		ui.starInfo = Kit.Text("NewStars", over);
		ui.singleStar = Kit.Text("StarPrice", over);
		ui.timeInfo = Kit.Text("TimeLeft", over);
		ui.singleTime = Kit.Text("TimePrice", over);
		ui.goodInfo = Kit.Text("PassengerCount", win);
		Kit.Text("PassengerPrice", ui.goodInfo.transform);
		ui.bestTime = Kit.Text("BestTime", over);
		rule.RewordText = Kit.Text("ExtraReward", Tw("RewardTextAnimation", win));
		Kit.Button("NextLevelButton", buttons, rule.OnNextLevel);
		Kit.Button("WinMenuButton", buttons, rule.OnMenu);
		RewardAdButton ad = Kit.Button("DoubleRewardButton", buttons, null).gameObject.AddComponent<RewardAdButton>();
		// The listener passes the ad button's own object to the rule.
		ad.onRewarded.AddListener(() => rule.SuccessGetAdditionRewoard(ad.gameObject));

		// fail and the free mode's result
		Transform fail = Tw("Fail", c, false);
		ui.fail = fail.gameObject;
		ui.OverInfo = Kit.Text("FailReason", fail);
		Kit.Button("RetryButton", fail, rule.OnReset);
		Kit.Button("FailMenuButton", fail, rule.OnMenu);
		Transform result = Tw("Result", c, false);
		ui.result = result.gameObject;
		ui.rewardmoney = Kit.Text("RewardMoney", result);
		ui.guideNum = Kit.Text("PickedUp", result);
		ui.guidePrice = Kit.Text("PickUpPrice", result);
		Kit.Button("ResultMenuButton", result, rule.OnMenu);
		// The black mask starts inactive, while the black panel and the fade image below are
		// created active.
		ui.blackmask = Kit.Image("BlackMask", c, false).gameObject;
		(rule.blackPanel = Kit.Image("BlackPanel", c)).color = Color.black;
		(follow.fadeImage = Kit.Image("CameraFade", c)).color = Color.clear;

		// Every object is created before wiring. The free-mode tips prefab is loaded afterwards
		// and kept on the UI controller.
		Kit.Wire();
		ui.freeTipsPrefabs = Resources.Load<GameObject>("FreeTips");
	}

	// the map image of each map, whose size and offset ChangeMiniMap takes for nowScene
	static ChangeMiniMap Maps(string name, ChangeMiniMap change, Transform parent)
	{
		// The cast needs parent to be a RectTransform, or it throws InvalidCastException. Both
		// callers pass UI objects.
		change.mapParent = (RectTransform)parent;
		change.map = Kit.Image(name + "Image", parent);
		change.maps = new Image[2];
		for (int i = 0; i < 2; i++)
		{
			Image m = change.maps[i] = Kit.Image(name + (i + 1), parent, false);
			m.sprite = Resources.Load<Sprite>("Map/scene" + (i + 1));
			// Map 1 is 200x200 at (50, 50) and map 2 is 300x300 at (75, 75). ChangeMiniMap reads
			// these from the inactive images.
			m.rectTransform.sizeDelta = new Vector2(200 + 100 * i, 200 + 100 * i);
			m.rectTransform.anchoredPosition = new Vector2(50 + 25 * i, 50 + 25 * i);
		}
		return change;
	}

	// a UI panel with its UITween (startHide: hidden until the game shows it)
	static Transform Tw(string name, Transform parent, bool active = true, bool hide = false)
	{
		// active is passed to Kit.Ui, and hide becomes the tween's startHide.
		UITween t = Kit.Ui(name, parent, active).AddComponent<UITween>();
		t.startHide = hide;
		return t.transform;
	}
}

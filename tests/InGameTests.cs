/*
 * Plays rounds of the "ingame 3" scene, reached either by clicking through the Garage or through
 * Round, and checks the round's rules on CarParkGameRule.single: clock, engine start, doors,
 * cameras, music, route arrow, stars, rewards, failure and ads. Commands are strings run by Play;
 * With puts the engine-start script Go in front of a script, and ToWin builds a full level run.
 * Purchases and reward ads complete only through SDKManager calls the tests make, and money is
 * read from the user data held by Main.
 */
using System.Collections.Generic;
using System.Linq;
using CnControls;
using DarkTonic.MasterAudio;
using GameDataEditor;
using MobileScreenshot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The round in "ingame 3"; level N: Stop1..StopN board, Stop<N+1> drops off; free mode: Pick1..3.
public class InGameTests
{
	static CarParkGameRule R => CarParkGameRule.single;
	static bool On(string name) => GameObject.Find(name) != null;
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static int Money => Main.Sington().GetUserData().money;
	/// <summary>
	/// Name of the camera set-up the follow camera is using now.
	/// </summary>
	static string Cam => R.followCamera.nowFollowData.name;
	/// <summary>
	/// Null when nothing plays on PlaylistController, which MusicStepsStopsWraps relies on.
	/// </summary>
	static string Music => MasterAudio.playing.GetValueOrDefault("PlaylistController");
	static string Scene => Application.loadedLevelName;
	static int Ads => SDKManager.Instance().interstitialCount;
	static GDELevelDataData Lv(int n) => new GDELevelDataData("level" + n);
	static Vector3 Bus => R.userCar.transform.position;
	static Color Arrow => R.arrow.arrowRenderer.material.GetColor("_Color");
	/// <summary>
	/// After the engine click, control arrives about 1.5 seconds later (StartFromGarageEngineOff
	/// checks 0.5 without, 1.5 with), so scripts after Go can drive at once.
	/// </summary>
	static string[] Go = { "wait 1", "click EngineButton", "wait 1.5" };

	static string Do(params string[] c) => Play.Then(c);

	static string[] With(params string[] c) => Go.Concat(c).ToArray();

	/// <summary>
	/// Level and mode are set on the user data and ModeInfo before LoadScene, so they are already
	/// in place when the round scene loads through Loading.
	/// </summary>
	static string Round(NowGameMode mode, int level, params string[] c)
	{
		Play.Start();
		Main.Sington().GetUserData().nowlevel = level;
		ModeInfo.GetSington().gameMode = mode;
		Loading.LoadScene("ingame 3", "Loading");
		return Do(c);
	}

	static string L(int level, params string[] c) => Round(NowGameMode.LevelMode, level, c);

	// driving for `wait` s, each stop of level n, then the win screen
	static string[] ToWin(int n, int wait = 0) => Enumerable.Range(1, n + 1).SelectMany(i => new[] { "driveto Stop" + i, "click OpenDoorButton", "wait 4", "click CloseDoorButton", "wait 1" }).Prepend("wait " + wait).Concat(new[] { "wait 4", "show" }).ToArray();

	[Fact]
	public void StartFromGarageEngineOff()
	{
		// Level 1 starts with 2:00 on the clock, the bus at (0, 3, 50), the engine off behind a
		// black panel and no control.
		Assert.Contains("Time: 02:00", Play.Start("click PlayButton", "click LevelMode", "click Level1", "wait 1", "show"));
		Assert.Equal(new Vector3(0, 3, 50), Bus);
		Assert.True(On("EngineButton") && On("BlackPanel") && !R.CarControl);
		// Half a second after the engine click the panel is gone and LevelMode music plays, but
		// control only comes a second later with the controls shown.
		Do("wait 2.5", "click EngineButton", "wait 0.5");
		Assert.True(R.time == 120 && !On("BlackPanel") && Music == "LevelMode" && !R.CarControl);
		Do("wait 1");
		Assert.True(R.CarControl && On("Controls") && !On("EngineButton"));
		DpadAxis pad = Play.Find<DpadAxis>();
		pad.Press(1);
		// Driving to the stop releases the held dpad finger, so LastFingerId goes back to -1.
		Do("driveto Stop1");
		Assert.Equal(-1, pad.LastFingerId);
		// Once the round has failed, setting CarControl back to true has no effect.
		R.isFail = true;
		R.CarControl = true;
		Assert.False(R.CarControl);
	}

	[Fact]
	public void TimeDropsWhileDrivingThenTimeOut()
	{
		int ads = Ads;
		// After 31 seconds of driving between 88 and 89.5 of the 120 seconds remain, and the third
		// best star is lost.
		L(1, With("wait 31"));
		Assert.InRange(R.time, 88, 89.5f);
		Assert.True(!On("BestStar3") && On("BestStar2"));
		Do("driveto Stop1");
		// The clock stands still while the bus waits at the stop.
		float t = R.time;
		Do("wait 5");
		Assert.Equal(t, R.time);
		Do("click OpenDoorButton", "wait 2", "click CloseDoorButton", "wait 1");
		// Waiting past the time left shows Time Out; the Fail screen follows a second later,
		// together with two interstitial ads.
		Assert.Contains("Info: Time Out!", Do("wait " + ((int)R.time + 1), "show"));
		Assert.False(On("BestStar1") || On("Fail"));
		Do("wait 1");
		Assert.True(On("Fail"));
		Assert.Equal(ads + 2, Ads);
		int sounds = MasterAudio.playedSounds.Count;
		Do("click PauseButton", "click ResumeButton", "wait 5");
		// After failure the clock keeps falling below zero, but pausing and resuming adds no ads
		// and no further TimeOut sound.
		Assert.True(R.time < -4 && ads + 2 == Ads && !MasterAudio.playedSounds.Skip(sounds).Contains("TimeOut"));
		// the level's last stop is done while the bus still drives, with little time left: the clock stops
		L(1, With("wait 118"));
		// The mission ends while the bus is still driving with two seconds left, so the win screen
		// appears and the time left is kept.
		NotificationCenter.DefaultCenter.PostNotification(R.levelCreator, "MissionComplete");
		float left = R.time;
		Do("wait 4");
		Assert.True(On("win") && !On("Fail") && R.time == left);
	}

	[Fact]
	public void WinLastLevelPaysAndDoubleReward()
	{
		// Level 3 won with all three stars: 450 star bonus and nine passengers.
		string o = L(3, With(ToWin(3)));
		Assert.True(On("Star1") && On("Star2") && On("Star3") && On("NextLevelButton"));
		Assert.Contains("StarBonus: 450", o);
		Assert.Contains("PassengerCount: x9", o);
		Assert.Equal(3, Lv(3).nowStars);
		// The expected coins are the 1000 start, the 450 bonus, three per whole second left and
		// 900; with 60 seconds left that is 2530. The double reward pays a further 900 only after
		// the ad completes.
		int money = 1000 + 450 + (int)R.time * 3 + 900;
		Do("click DoubleRewardButton");
		Assert.Equal(money, Money);
		SDKManager.Instance().CompleteRewardAd();
		Assert.Equal(money + 900, Money);
		Assert.Contains("ExtraReward: 900", Do("show"));
		Assert.False(On("DoubleRewardButton"));
		Do("click NextLevelButton", "wait 1");
		Assert.True(Scene == "Garage" && Time.timeScale == 1);
	}

	[Fact]
	public void PauseAndExitsThroughLoading()
	{
		// Pause does nothing before the engine runs; after Go it sets timeScale to 0 and turns off
		// the dpad helper, and resume undoes both.
		L(1, "wait 1", "click PauseButton");
		Assert.False(On("Pause"));
		Do(With("click PauseButton"));
		Assert.True(Time.timeScale == 0 && On("Pause") && !Play.Find<DpadInputHelper>().enabled);
		Do("click ResumeButton", "wait 1");
		Assert.True(Time.timeScale == 1 && !On("Pause") && Play.Find<DpadInputHelper>().enabled);
		// Reset passes through the Loading scene and comes back to a fresh round with 120 seconds.
		Do("click PauseButton", "click ResetButton");
		Assert.Equal("Loading", Scene);
		Do("wait 1");
		Assert.True(Scene == "ingame 3" && On("Stop1") && R.time == 120);
		Do(With("click PauseButton", "click LevelSelectButton", "wait 1"));
		Assert.True(Scene == "Garage" && Time.timeScale == 1);
	}

	[Fact]
	public void CamerasCycleFadeAndButtons()
	{
		// Two camera clicks reach CarRight; after the 1.2-second fade the view is FristCamera and
		// the bus info is hidden.
		L(1, With("click CameraButton", "click CameraButton"));
		Assert.Equal("CarRight", Cam);
		Do("wait 1.2");
		Assert.False(Cam != "FristCamera" || On("UIBusInfo"));
		// While in the CameraSui view the camera button still steps on, and leaving it returns to
		// the view in use before.
		R.CameraChangeToSui();
		Do("click CameraButton", "wait 1.2");
		Assert.Equal("FristCamera", Cam);
		R.ExitSuiChangeCamera();
		Do("click CameraButton", "wait 1.2");
		Assert.True(Cam == "CarBack" && On("UIBusInfo"));
		R.CameraChangeToSui();
		Assert.Equal("CameraSui", Cam);
		R.ExitSuiChangeCamera();
		Do("wait 1.2");
		Assert.Equal("CarBack", Cam);
		// The back-camera buttons choose the far, 45-degree CarBack2 view and mark CarBackButton
		// green; reaching a stop with CarRight chosen turns it white again.
		Do("click CarBackButton", "click BackFarButton", "click Angle45Button");
		Assert.True(Cam == "CarBack2" && Get<Image>("CarBackButton").color == Color.green && Get<CarBackCameraDeal>("MainCamera").useAngel);
		Do("click BackNearButton", "click CarRightButton", "driveto Stop1", "click CameraButton");
		Assert.True(Cam == "CarRight" && Get<Image>("CarBackButton").color == Color.white);
	}

	[Fact]
	public void MusicStepsStopsWraps()
	{
		// The music button steps from Level1 to Level2, then to silence, then back to Level1.
		L(1, "wait 1", "click MusicButton");
		Assert.Equal("LevelMode/Level2", Music);
		Do("click MusicButton");
		Assert.Null(Music);
		Do("click MusicButton");
		Assert.Equal("LevelMode/Level1", Music);
		// PlayNextMuisc(-1) goes backward; with closing by the radio button off it skips silence,
		// with it on it reaches "" and stops the music.
		R.enableCloseByRadioButton = false;
		Assert.Equal("Level2", R.PlayNextMuisc(-1));
		R.enableCloseByRadioButton = true;
		Assert.Equal("Level1", R.PlayNextMuisc(-1));
		Assert.Equal("", R.PlayNextMuisc(-1));
		Assert.Null(Music);
	}

	[Fact]
	public void DoorsLockThenRunNodeAction()
	{
		// Opening the doors makes the button uninteractable and takes control away; 0.6 seconds
		// later the boarding camera and skip button show.
		L(1, With("driveto Stop1", "click OpenDoorButton"));
		Assert.False(Get<Button>("OpenDoorButton").interactable);
		Assert.True(On("OpenDoor") && !R.CarControl);
		Do("wait 0.6");
		Assert.True(!On("OpenDoorButton") && On("SkipButton") && Cam == "GetOnBus");
		// Skipping boards the two passengers at once and offers closing the doors.
		Do("click SkipButton", "wait 0.5");
		Assert.True(R.busRoadInfo.peopleCount == 2 && On("CloseDoorButton") && !On("SkipButton"));
		// Control comes back between 0.4 and 0.6 seconds after closing, with Stop2 shown and the
		// CarLeft camera.
		Do("click CloseDoorButton", "wait 0.4");
		Assert.False(R.CarControl);
		Do("wait 0.2");
		Assert.True(R.CarControl && !On("CloseDoorButton") && On("Stop2") && Cam == "CarLeft");
	}

	[Fact]
	public void FreeModePaysPickUpsAndCounts()
	{
		// Each pick-up shows +100 cash, but coins change only after a delay: two pick-ups give
		// 1000 + 200 = 1200.
		Play.Start("click PlayButton", "click FreeMode", "click MapPlay", "wait 1");
		Assert.Contains("Cash: +100", Do(With("driveto Pick1", "show")));
		Assert.Equal(1000, Money);
		Do("wait 1.2", "driveto Pick3", "wait 1.2");
		Assert.True(Money == 1200 && R.getNum == 2);
		// Quitting reports a 200 reward for two pick-ups.
		string o = Do("click QuitButton", "wait 2.5", "show");
		Assert.Contains("RewardMoney: 200", o);
		Assert.Contains("PickedUp: x2", o);
	}

	[Fact]
	public void RouteArrowAndRoadPoints()
	{
		// Five route dots lead to Stop1, which the arrow points at.
		L(1, "wait 1.2");
		Assert.Equal(5, Object.FindObjectsOfType<Image>().Count(i => i.name == "RouteDot(Clone)"));
		Assert.Equal(GameObject.Find("Stop1").transform, R.arrow.lookTarget);
		// Looking elsewhere colours the arrow red for about a second before it turns green again.
		R.ChangeToLookOther();
		Assert.Equal(Color.red, Arrow);
		Do("wait 1");
		Assert.True(!R.arrowLookOther && Arrow == Color.green);
		R.ClearExtraPoint();
		Assert.True(R.trafficNavitation.targetNavigationList.Count == 0 && !On("RouteDot(Clone)"));
		// The road button puts the bus at (0, 0.5, 50), and resetting after RoadPoint4 puts it at
		// (100, 3, 100).
		Do(With("click RoadButton"));
		Assert.Equal(new Vector3(0, 0.5f, 50), Bus);
		Do("driveto RoadPoint4", "wait 0.1", "click ResetPositionButton");
		Assert.Equal(new Vector3(100, 3, 100), Bus);
	}

	[Fact]
	public void CrashFixesCameraThenFails()
	{
		L(1, Go);
		Vector3 wreck = Bus;
		// After the crash the follow camera holds the wreck position through a target other than
		// the car, without shake, and Fail appears only after about 3.2 seconds.
		R.CarDead();
		Assert.Contains("Info: Accident!", Do("wait 1.1", "show"));
		Assert.True(R.followCamera.target != R.userCar.transform && R.followCamera.target.position == wreck);
		Assert.True(Cam == "CarBack" && !R.followCamera.nowFollowData.useShake && !On("Fail"));
		Do("wait 2.1");
		Assert.True(On("Fail"));
	}

	[Fact]
	public void ScreenshotGetsCamerasAndButton()
	{
		// The screenshot uses only the main camera and is tied to the button that was pressed.
		L(1, "wait 1", "click ScreenshotButton");
		MobileScreenshotManager shot = MobileScreenshotManager.Instance();
		Assert.True(shot.lastCameras.Single() == Camera.main && shot.lastButton.name == "ScreenshotButton");
	}

	[Fact]
	public void ObjectivesTurnStarAndTell()
	{
		L(1, "wait 1");
		// Completing mission 1 lights MissionStar2 and shows its text; failing it shows Crashed
		// and turns the star off.
		R.CompleteInGameMission(1);
		Assert.Contains("MissionText: No crash!", Do("show"));
		Assert.True(On("MissionStar2") && !On("MissionStar1"));
		R.FailInGameMission(1);
		Assert.Contains("MissionText: Crashed", Do("show"));
		Assert.False(On("MissionStar2"));
	}

	[Fact]
	public void TimeTextFillAndPassengers()
	{
		// With 69 whole seconds left the clock shows 01:09 and the bar fills to time / 120, about
		// 0.58.
		string o = L(1, With("wait 50", "driveto Stop1", "click OpenDoorButton", "wait 2", "show"));
		Assert.InRange(R.time, 69, 70);
		Assert.Contains("Time: 01:09", o);
		Assert.Contains("Passengers: 2", o);
		Assert.Equal(R.time / 120, Get<Image>("TimeFill").fillAmount, 3);
	}

	[Fact]
	public void StarsByTimeLeftAndBonusOnlyBeyondSavedBest()
	{
		// Winning with 65 seconds spent earns one star and 50 bonus, stores one star and unlocks
		// level 2.
		string o = L(1, With(ToWin(1, 65)));
		Assert.True(On("Star1") && !On("Star2") && !On("Star3"));
		Assert.Contains("StarBonus: 50", o);
		Assert.True(Lv(1).nowStars == 1 && Lv(2).isunlock);
		Do("click NextLevelButton", "wait 1");
		int money = Money;
		Loading.LoadScene("ingame 3", "Loading");
		// A faster run, 35 seconds, earns two stars but pays 50 only for the one star beyond the
		// saved best; coins rise by 50, the whole seconds left and 200.
		o = Do(With(ToWin(1, 35))).Replace("\r", "");
		Assert.True(On("Star2") && !On("Star3"));
		Assert.Contains("StarBonus: 50\n", o);
		Assert.Contains("NewStars: x1", o);
		Assert.Equal(money + 50 + (int)R.time + 200, Money);
	}

	[Fact]
	public void FreeModeStartsAtStoredPosition()
	{
		// Free mode starts at (0, 3, 50); after exiting to the Garage, a position stored on the
		// current scene is where the next round starts.
		Round(NowGameMode.FreeMode, 1, Go);
		Assert.Equal(new Vector3(0, 3, 50), Bus);
		Do("click PauseButton", "click ExitButton", "wait 2.5", "click ResultMenuButton", "wait 1");
		Assert.Equal("Garage", Scene);
		MultiSceneManage.GetSingle().nowScene.StoreCarPosition(new Vector3(100, 3, 100), Vector3.zero);
		Loading.LoadScene("ingame 3", "Loading");
		Do("wait 1");
		Assert.Equal(new Vector3(100, 3, 100), Bus);
	}
}

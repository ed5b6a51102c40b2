/*
 * Drives the menus and small scene effects through the example host, checking map and level
 * selection, the purchase unlock, control choice, help, the garage camera and looping animations.
 * Behaviour over time is sampled with Frames, one zero-length wait per sample at 30 samples a
 * second, and Steps drops repeated readings so a whole sequence compares at once. F returns null
 * for an object GameObject.Find cannot locate, so !F(name) asserts it is absent or inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Map and level selection, control choice, help and the small effects, and rules they rest on.
public class SelectionTests
{
	static GameObject F(string n) => GameObject.Find(n);
	static string Scene => Application.loadedLevelName;
	static SceneItem Map() => Play.Find<SceneItem>();

	// f after each frame
	static List<T> Frames<T>(float seconds, Func<T> f) => Enumerable.Range(0, (int)(seconds * 30)).Select(i => { Play.Then("wait 0"); return f(); }).ToList();

	// the readings without repeats
	static IEnumerable<string> Steps(List<string> l) => l.Where((x, i) => i == 0 || l[i - 1] != x);

	static Material Mat(string n) => F(n).GetComponent<Renderer>().material;

	/// <summary>
	/// The summed absolute difference over the four channels must stay under 0.1; for example,
	/// (0.5, 0, 0, 0.5) and (0.5, 0.04, 0, 0.5) differ by 0.04 and count as near.
	/// </summary>
	static bool Near(Color a, Color b) => Mathf.Abs(a.r - b.r) + Mathf.Abs(a.g - b.g) + Mathf.Abs(a.b - b.b) + Mathf.Abs(a.a - b.a) < 0.1f;

	[Fact]
	public void MapSelectRecordsTheMapThenReplacesItAndPlaysThroughLoading()
	{
		Assert.Contains("NowMap: scene1", Play.Start("click PlayButton", "click SandBoxMode", "show"));
		SceneItem old = Map();
		Assert.Equal("scene1", old.sceneName);
		// Scene2 only changes the record: the same SceneItem stays until MapPlay destroys it, and
		// the new map appears at the second sampled frame, still in the Garage.
		Assert.Contains("NowMap: scene2", Play.Then("click Scene2", "show"));
		Assert.Same(old, Map());
		Play.Then("click MapPlay");
		Assert.True(old == null && !Map());
		var s = Frames(0.5f, () => Scene + (Map() ? " " + Map().sceneName : ""));
		Assert.Equal(new[] { "Garage", "Garage scene2", "Loading scene2", "ingame 3 scene2" }, Steps(s));
		Assert.Equal(1, s.IndexOf("Garage scene2"));
	}

	[Fact]
	public void MapRegistersItselfAndStartsItsTrafficTwoSecondsAfterStart()
	{
		Play.Start();
		SceneItem map = MultiSceneManage.GetSingle().nowScene;
		Assert.Same(map, Map());
		// Traffic is still off at 1.8 seconds and is enabled and usable by 2.1.
		Play.Then("wait 1.8");
		Assert.False(map.traffic.enabled);
		Play.Then("wait 0.3");
		Assert.True(map.traffic.enabled && map.traffic.canUse);
	}

	[Fact]
	public void TheCityIsAddedOnceAndKept()
	{
		Play.Start("click PlayButton", "click SandBoxMode", "click Scene2", "click MapPlay", "wait 0.5");
		// Scene and the number of TwoCityScene objects form one tuple: the round loads with
		// exactly one.
		Assert.Equal(("ingame 3", 1), (Scene, Object.FindObjectsOfType<CityScene>().Count(c => c.name == "TwoCityScene")));
	}

	[Fact]
	public void MapPreviewFollowsTheNumberOfTheChosenMap()
	{
		Play.Start("click PlayButton", "click SandBoxMode");
		// Sprite, sizes and offset are read as one string; the Scene2 choice survives Restart and
		// switches to the larger preview.
		Func<string> read = () => { var m = Play.Find<ChangeMiniMap>(); return m.map.sprite.name + m.map.rectTransform.sizeDelta + m.mapParent.sizeDelta + m.miniMap.centeroffset; };
		Assert.Equal("Map/scene1(400.0, 300.0)(400.0, 300.0)(-50.0, 20.0)", read());
		Play.Then("click Scene2");
		Play.Restart();
		Assert.Equal("Map/scene2(600.0, 400.0)(600.0, 400.0)(-100.0, 60.0)", read());
		Play.Then("click PlayButton", "click FreeMode", "click MapPlay", "wait 3");
		MiniMap hud = Play.Find<MiniMap>();
		Vector3 bus = CarParkGameRule.single.userCar.transform.position;
		// The HUD marker is the bus's x and z times the scale plus the offset.
		Assert.Equal(new Vector2(bus.x, bus.z) * hud.scale + hud.centeroffset, hud.busMarker.anchoredPosition);
		Assert.Equal(new Vector2(-75, -75), MapSelectCreater.single.centeroffset);
	}

	[Fact]
	public void LevelSelectTweensInAndOutAndShowsLocksAndStars()
	{
		Play.Start("click PlayButton", "click LevelMode");
		Transform panel = F("LevelSelect").transform;
		// Mid-tween right after opening, full scale after 0.3 seconds; with no tweens, Show and
		// Hide set the scale to one and zero at once.
		Assert.InRange(panel.localScale.x, 0.01f, 0.9f);
		Play.Then("wait 0.3");
		Assert.Equal(Vector3.one, panel.localScale);
		Assert.True(!F("Level1Lock") && F("Level2Lock") && !F("Level1Star0") && !F("Level2Star0"));
		LevelAndScenePanelControl control = panel.GetComponent<LevelAndScenePanelControl>();
		Play.Then("click LevelBack", "wait 0.3");
		Assert.False(panel.gameObject.activeSelf || control.isShow);
		control.uitween = new UITween[0];
		control.Show();
		Assert.Equal(Vector3.one, panel.localScale);
		control.Hide();
		Assert.Equal(Vector3.zero, panel.localScale);
	}

	[Fact]
	public void UnlockAllLevelsUnlocksOnlyWhenBillingPays()
	{
		Play.Start("click PlayButton", "click LevelMode", "click UnlockAllLevels", "wait 0.5");
		// Clicking alone unlocks nothing; a completed purchase removes the locks and the button,
		// and that holds after Restart.
		Assert.True(F("Level2Lock") && F("UnlockAllLevels"));
		SDKManager.Instance().CompletePurchase();
		Assert.True(!F("Level2Lock") && !F("Level3Lock") && !F("UnlockAllLevels"));
		Play.Restart("click PlayButton", "click LevelMode");
		Assert.True(F("Level3") && !F("Level3Lock") && !F("UnlockAllLevels"));
	}

	[Fact]
	public void LevelIconsFollowTheDataEachTimeAndOnlyAnUnlockedOnePlays()
	{
		Play.Start("click PlayButton", "click LevelMode", "click LevelBack", "wait 0.5");
		// Data changed while the panel is closed shows on reopening: two stars stop before Star2,
		// and the locked Level3 leaves the scene in the Garage.
		new GDELevelDataData("level1").nowStars = 2;
		new GDELevelDataData("level2").isunlock = true;
		Play.Then("click PlayButton", "click LevelMode", "click Level3", "wait 0.5");
		Assert.True(Scene == "Garage" && F("Level1Star1") && !F("Level1Star2") && !F("Level2Lock") && F("Level3Lock"));
		ModeInfo.GetSington().gameMode = NowGameMode.FreeMode;
		Play.Then("click Level2", "wait 0.5");
		Assert.Equal(("ingame 3", 2, NowGameMode.LevelMode), (Scene, Main.Sington().GetUserData().nowlevel, ModeInfo.GetSington().gameMode));
	}

	[Fact]
	public void ControlChoiceIsSavedMarkedAndSwitchesTheControls()
	{
		Play.Start("click Choose3");
		// Choose3 saves CtrlType 2 and shows the tilt controls; ChooseClicked saves 0 and brings
		// back the buttons, each with its own mark.
		Assert.True(PlayerPrefs.GetInt("CtrlType") == 2 && F("Yes3") && !F("Yes1") && F("CtrlTilt") && !F("CtrlButtons"));
		Play.Then("click ChooseClicked");
		Assert.True(PlayerPrefs.GetInt("CtrlType") == 0 && F("Yes1") && !F("Yes3") && F("CtrlButtons") && !F("CtrlTilt"));
	}

	[Fact]
	public void HelpPlaysItsTweenAndLeadsToGarageOrLevelSelect()
	{
		Play.Start("click HelpButton");
		Transform help = F("Help").transform;
		// Help opens mid-tween, stays at full scale 0.2 seconds after HelpBack and is gone 0.2
		// later; HelpPlay reaches LevelSelect.
		Assert.InRange(help.localScale.x, 0.1f, 0.9f);
		Play.Then("wait 0.3", "click HelpBack", "wait 0.2");
		Assert.Equal(Vector3.one, help.localScale);
		Play.Then("wait 0.2");
		Assert.True(help == null && F("Garage") && !F("Help"));
		Play.Then("click HelpButton", "click HelpPlay", "wait 1");
		Assert.Equal(("LevelSelect", Vector3.one), (Scene, F("LevelSelect").transform.localScale));
	}

	[Fact]
	public void MapEffectsChangeOverFrames()
	{
		Play.Start();
		Material door = Mat("Door"), blink = Mat("Blink"), line = Mat("ParkLine");
		var l = Frames(2, () => (door.color, blink.GetColor("_TintColor"), line.GetTextureOffset("_MainTex").x));
		int at = 0;
		// FindIndex starts after the previous hit, so the colours must come in this order at half
		// intensity; a miss gives -1 and fails, and the second red is sample 35.
		foreach (Color c in new[] { Color.red, Color.green, Color.yellow, Color.red })
			Assert.True((at = l.FindIndex(at + 1, x => Near(x.Item1, c * 0.5f))) > 0);
		Assert.Equal(35, at);
		// Of 60 samples, the tint is clear at 29 and white at 59; the line offset is near zero
		// twice and at 0.5 in sample 14.
		Assert.True(Near(l[29].Item2, Color.clear) && Near(l[59].Item2, Color.white));
		Assert.True(l.Count(x => x.Item3 < 0.05f) == 2 && Mathf.Abs(l[14].Item3 - 0.5f) < 0.01f);
	}

	[Fact]
	public void TheSameMapIsOnlyReboundForTheRound()
	{
		Play.Start("click PlayButton", "click SandBoxMode");
		SceneItem map = Map();
		Play.Then("click MapPlay", "wait 1");
		// Playing the same map keeps its single SceneItem and hands its traffic to the game rule.
		Assert.Equal(("ingame 3", map.traffic), (Scene, CarParkGameRule.single.trafficSystem));
		Assert.Same(map, Object.FindObjectsOfType<SceneItem>().Single());
	}

	[Fact]
	public void TheBusAppliesTheSavedControlChoice()
	{
		Play.Start("click Choose2", "click PlayButton", "click LevelMode", "click Level1", "wait 3", "click EngineButton", "wait 1.5");
		GameObject[] g = Play.Find<CarMachineCtrl>().carControlUi.ctrlGroups;
		// Choose2 shows control group 1; after pause and resume, the saved CtrlType 2 shows group
		// 2.
		Assert.True(g[1].activeSelf && !g[0].activeSelf);
		PlayerPrefs.SetInt("CtrlType", 2);
		Play.Then("click PauseButton", "click ResumeButton");
		Assert.True(g[2].activeSelf && !g[1].activeSelf);
	}

	[Fact]
	public void GarageCameraGlidesToItsNearViewAndFocusesAhead()
	{
		Play.Start();
		Transform cam = Camera.main.transform, focus = F("FocusTarget").transform;
		Assert.True(cam.localPosition.z > -11.9f && focus.position.z == -5);
		Play.Then("wait 0.5");
		Assert.Equal((new Vector3(0, 2, -8), new Vector3(0, 2, -5)), (cam.localPosition, focus.position));
		// After the camera reaches (0, 2, -8), pointing it up and moving it still leaves the focus
		// at (0, 2, -5) a frame later.
		cam.rotation = Quaternion.LookRotation(Vector3.up);
		cam.position = new Vector3(0, 4, -8);
		Play.Then("wait 0");
		Assert.Equal(new Vector3(0, 2, -5), focus.position);
	}

	[Fact]
	public void PlayButtonReplaysItsTweenEveryLoopTime()
	{
		Play.Start();
		Transform b = F("PlayButton").transform;
		var s = Frames(6.5f, () => b.localScale.x);
		// Of 195 samples, the scale drops only at 89 and 179, 90 samples or three seconds apart,
		// as the tween restarts.
		Assert.Equal(new[] { 89, 179 }, Enumerable.Range(1, s.Count - 1).Where(i => s[i] < s[i - 1]));
	}

	[Fact]
	public void MoreGameShowsThePromoAnimatesAndShakesItThenWaits()
	{
		Play.Start();
		GameObject p = Play.Find<MoreGameAnimation>().hasObject;
		Assert.True(F("NoMoreGame") && !p.activeSelf);
		PromotSystem.PromotSystemManagers.Instance().enablePromot = true;
		List<string> l = Frames(6, () => p.GetComponent<UnityEngine.UI.Image>().sprite?.name + (p.transform.localScale.x < 1 ? " shake" : ""));
		string[] once = { "", "yo0", "yo1", "yo2", "yo2 shake", "yo2" };
		// Once enabled, the promo runs blank, yo0 to yo2, a shake and yo2, then repeats without
		// the blank; the next yo0 after sample 11 comes 150 to 152 samples after the shake.
		Assert.Equal(once.Concat(once.Skip(1)), Steps(l));
		Assert.InRange(l.IndexOf("yo0", 11) - l.IndexOf("yo2 shake"), 150, 152);
	}

	[Fact]
	public void ShounaButtonsHideThePanelAndAddInfoAddsAContact()
	{
		Assert.Contains("InfoContact(Clone): ", Play.Start("click ShounaButton", "click AddInfo", "show"));
		// Each of the three close controls hides the panel that ShounaButton reopens.
		foreach (string b in new[] { "ShounaClose", "ShounaMask", "ShounaMenu2" })
		{
			Play.Then("click ShounaButton", "click " + b);
			Assert.Null(F("Shouna"));
		}
	}
}

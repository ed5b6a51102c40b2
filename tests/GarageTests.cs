/*
 * Drives the Garage scene through Play command scripts (drag, click, wait, show) and checks both
 * the text Play returns and live state: Garage.garage, the user data from Main, scene objects and
 * saved GDE data. Store purchases and reward ads take effect only when a test calls
 * SDKManager.Instance().CompletePurchase or CompleteRewardAd, so several tests assert that nothing
 * changed before that call. Play.Start begins each test, Play.Then goes on from the current state,
 * and Play.Restart is used to check that purchases and the chosen car outlast a restart.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using Xunit;

// The Garage's jobs, each driven through the example's commands.
public class GarageTests
{
	/// <summary>
	/// Read on each use, so after Play.Restart it gives whatever Garage.garage holds then.
	/// </summary>
	static Garage G => Garage.garage;
	static GDEUserDataData User => Main.Sington().GetUserData();
	/// <summary>
	/// A name counts as on when GameObject.Find returns an object for it; tests use this to see
	/// which panels and buttons are showing.
	/// </summary>
	static bool On(string name) => GameObject.Find(name) != null;
	static string[] Times(int n, string command) => Enumerable.Repeat(command, n).ToArray();

	/// <summary>
	/// Counts deliveries of PurchaseRewardEvent; its method name matches the notification it is
	/// registered for in RealMoneyBuysUnlockOnlyWhenPaid.
	/// </summary>
	class Probe : MonoBehaviour
	{
		public int posts;
		void PurchaseRewardEvent(NotificationCenter.Notification n) { posts++; }
	}

	[Fact]
	public void ShowPrintsTheGarageTextsWithTheCarsPrices()
	{
		// The starting view shows car 0: 800 coins or 0.99 real money, 200 per upgrade, and the
		// player's 1000 coins.
		string o = Play.Start("show");
		Assert.Contains("scene: Garage", o);
		Assert.Contains("CarPrice: 800\n", o);
		Assert.Contains("CarRealPrice: 0.99\n", o);
		Assert.Contains("UpgradePrice: 200\n", o);
		Assert.Contains("Money: 1000\n", o);
	}

	[Fact]
	public void DraggingTheCarScrollerShowsThatCar()
	{
		// Car 2 costs 3000 coins or 1.99 and its stat sliders read the ratios 35/70, 55/70 and
		// 50/60; being locked, it offers coin, real-money and unlock-all buttons but no claim.
		string o = Play.Start("drag BuyCarScroller 2", "show");
		Assert.Equal(2, G.nowCar);
		Assert.Equal(new[] { false, false, true }, G.carShows.Select(s => s.activeSelf));
		Assert.Equal(35 / 70f, G.speedLevel.value, 4);
		Assert.Equal(55 / 70f, G.speedMaxLevel.value, 4);
		Assert.Equal(50 / 60f, G.handlMaxLevel2.value, 4);
		Assert.Contains("CarPrice: 3000\nCarRealPrice: 1.99\nUpgradePrice: 300\n", o);
		Assert.True(On("CarLock") && On("BuyCoinButton") && On("RealMoneyButton") && On("UnlockAllButton"));
		Assert.False(On("ClaimButton"));
		// Car 0 instead offers a claim with only the coin price shown, and car 1 shows no lock at
		// all.
		Play.Then("drag BuyCarScroller 0", "wait 1");
		Assert.True(On("ClaimButton") && On("OnlyMoney"));
		Assert.False(On("BuyCoinButton") || On("RealMoneyButton"));
		Play.Then("drag BuyCarScroller 1", "wait 1");
		Assert.False(On("CarLock"));
	}

	[Fact]
	public void BuyingACarTakesCoinsOrOffersTheShop()
	{
		// With 1000 coins car 2 cannot be bought; answering yes pushes the shop panel, so the
		// WidgetManager stack holds one entry and shop2 is showing.
		string o = Play.Start("drag BuyCarScroller 2", "click BuyCoinButton", "show", "click InfoYes");
		Assert.Contains("InfoText: Not enough coins!\nDo you want to buy some?", o);
		Assert.False(G.cars[2].isunlcok);
		Assert.Equal(1, WidgetManager.Instance.nowStackSize);
		Assert.True(On("shop2"));
		User.money = 5000;
		// With 5000 coins the second try succeeds: 5000 - 3000 = 2000, and the unlock is still
		// there after the restart.
		Play.Then("click ShopClose", "click BuyCoinButton");
		Assert.True(G.cars[2].isunlcok);
		Assert.Contains("Money: 2000\n", Play.Restart("show"));
		Assert.True(G.cars[2].isunlcok);
	}

	[Fact]
	public void UpgradingRaisesTheLevelUntilTen()
	{
		// One upgrade of car 0 costs 200 (1000 to 800) and fills a tenth of the level bar, moving
		// the speed slider to 32/70.
		Play.Start("click UpgradeButton");
		Assert.Equal(1, G.GetNowCar().nowLevel);
		Assert.Equal(800, User.money);
		Assert.Equal(0.1f, G.level.fillAmount, 4);
		Assert.Equal(32 / 70f, G.speedLevel.value, 4);
		User.money = 100;
		// At 100 coins the upgrade is refused and the level stays at 1.
		Assert.Contains("InfoText: Not enough coins!", Play.Then("click UpgradeButton", "show"));
		Assert.Equal(1, G.GetNowCar().nowLevel);
		User.money = 10000;
		// Nine more upgrades at 200 each reach level 10 and leave 10000 - 1800 = 8200; a second
		// later the upgrade button is gone.
		Play.Then(Times(9, "click UpgradeButton"));
		Play.Then("wait 1");
		Assert.Equal(10, G.GetNowCar().nowLevel);
		Assert.Equal(10000 - 9 * 200, User.money);
		Assert.False(On("UpgradeButton"));
	}

	[Fact]
	public void RealMoneyBuysUnlockOnlyWhenPaid()
	{
		// Clicking the real-money button alone changes nothing; only the completed purchase
		// unlocks car 2 and marks its unlock item bought.
		Play.Start("drag BuyCarScroller 2", "click RealMoneyButton");
		Assert.False(G.cars[2].isunlcok);
		SDKManager.Instance().CompletePurchase();
		Assert.True(G.cars[2].isunlcok);
		Assert.True(G.cars[2].unLockItem.bought);
		Probe p = new GameObject("Probe").AddComponent<Probe>();
		NotificationCenter.DefaultCenter.AddObserver(p, "PurchaseRewardEvent");
		// Unlock-all waits for its own purchase; afterwards every car is unlocked and bought, one
		// PurchaseRewardEvent has been posted and the button is hidden.
		Play.Then("click UnlockAllButton");
		Assert.False(G.cars[0].isunlcok);
		SDKManager.Instance().CompletePurchase();
		Play.Then("wait 1");
		Assert.True(G.cars.All(c => c.isunlcok && c.unLockItem.bought));
		Assert.Equal(1, p.posts);
		Assert.False(On("UnlockAllButton"));
	}

	[Fact]
	public void RewardAdsUpgradeOnlyWhenWatched()
	{
		// The full upgrade is paid by a reward ad, so the level moves from 0 to 1 only once the ad
		// completes.
		Play.Start("click UpgradeTab", "click FullUpgradeButton");
		Assert.Equal(0, G.GetNowCar().nowLevel);
		SDKManager.Instance().CompleteRewardAd();
		Assert.Equal(1, G.GetNowCar().nowLevel);
		// Setting this preference before dragging to bus2 lets the test use WatchAdButton there;
		// the car unlocks only after the ad completes.
		PlayerPrefs.SetString("u_bus2_unlockType", "WatchAd");
		Play.Then("drag BuyCarScroller 2", "click WatchAdButton");
		Assert.False(G.cars[2].isunlcok);
		SDKManager.Instance().CompleteRewardAd();
		Assert.True(G.cars[2].isunlcok);
	}

	[Fact]
	public void TabsAndItemCellsChangeTheShowModel()
	{
		// The paint tab shows its banner and mark and hides the buy-car ones, and the two tab
		// buttons swap their chosen state.
		Play.Start("click PaintTab", "wait 1");
		Assert.True(On("PaintBanner") && On("PaintTabMark"));
		Assert.False(On("BuyCarBanner") || On("BuyCarTabMark"));
		Assert.True(G.paintButton.isChoosed && !G.buyCarButton.isChoosed);
		MasterAudio.playedSounds.Clear();
		// Scrolling to the second paint tries b1p2 while temppaint keeps b1p1, plays the Paint
		// sound and turns the shown bus body red.
		Play.Then("drag PaintScroller 1");
		PartyBusSurface bus = G.carShows[1].GetComponent<PartyBusSurface>();
		Assert.Equal("b1p2", G.GetNowCar().nowpaint.Key);
		Assert.Equal("b1p1", G.GetNowCar().temppaint.Key);
		Assert.Contains("Paint", MasterAudio.playedSounds);
		Assert.Equal(Color.red, bus.body.material.color);
		Play.Then("click SkinTab", "click b1s2Cell");
		Assert.Equal("b1s2", G.GetNowCar().nowskin.Key);
		Assert.True(bus.skins.Find("b1s2").gameObject.activeSelf);
		Play.Then("click BuyCarTab", "wait 1");
		Assert.True(On("BuyCarBanner") && !On("SkinBanner"));
		// Pressing Play puts the tried paint and skin back to b1p1 and b1s1, and the model goes
		// back to a white body and the b1s1 skin.
		Play.Then("click PlayButton");
		Assert.Equal("b1p1", G.GetNowCar().nowpaint.Key);
		Assert.Equal("b1s1", G.GetNowCar().nowskin.Key);
		Assert.Equal(Color.white, bus.body.material.color);
		Assert.True(bus.skins.Find("b1s1").gameObject.activeSelf);
	}

	[Fact]
	public void PlaySavesTheCarAndModesOpenTheirSelection()
	{
		// Pressing Play stores the shown car as bus2, and each mode button sets ModeInfo's game
		// mode; sandbox opens map selection, level mode opens level selection in place of mode
		// selection.
		Play.Start("drag BuyCarScroller 2", "click PlayButton", "click SandBoxMode");
		Assert.Equal("bus2", User.nowcar);
		Assert.Equal(NowGameMode.SandBoxMode, ModeInfo.GetSington().gameMode);
		Assert.True(On("MapSelect"));
		Play.Then("click PlayButton", "click FreeMode");
		Assert.Equal(NowGameMode.FreeMode, ModeInfo.GetSington().gameMode);
		Play.Then("click PlayButton", "click LevelMode", "wait 1");
		Assert.Equal(NowGameMode.LevelMode, ModeInfo.GetSington().gameMode);
		Assert.True(On("LevelSelect") && !On("ModeSelect"));
		// After a restart the garage opens again on car 2.
		Play.Restart();
		Assert.Equal(2, G.nowCar);
	}

	[Fact]
	public void PromptsOpenOnTheirDays()
	{
		// The daily window opens somewhere between 1.5 and 2.1 seconds after start.
		Play.Start("wait 1.5");
		Assert.False(On("DailyWindow"));
		Play.Then("wait 0.6");
		Assert.True(On("DailyWindow"));
		// Once the coin shortage has led to the shop, neither the tip nor the daily window opens
		// within 3 seconds; a later restart shows the first-purchase tip after 1.1 seconds.
		Play.Restart("drag BuyCarScroller 2", "click BuyCoinButton", "click InfoYes", "wait 3");
		Assert.False(On("Garege_Tip1(Clone)") || On("DailyWindow"));
		Assert.Contains("TipText: Get the first-purchase pack!", Play.Restart("wait 1.1", "show"));
		// Unlocking paint b1p3 by ad keeps the unlock panel up until the ad completes and then
		// closes it; picking b1p2 and switching tabs does not bring the panel back.
		Play.Restart("wait 3", "click PaintTab", "click b1p3Cell", "click ItemWatchAd");
		Assert.False(On("Garege_Tip1(Clone)") || new GDEItemData("b1p3").isunlcok);
		Assert.True(On("ItemUnlockPanel"));
		SDKManager.Instance().CompleteRewardAd();
		Assert.True(new GDEItemData("b1p3").isunlcok);
		Assert.False(On("ItemUnlockPanel"));
		Play.Then("click b1p2Cell", "click UpgradeTab");
		Assert.False(On("ItemUnlockPanel"));
		Play.Then("click b1p2Cell", "click BuyCarTab");
		Assert.False(On("ItemUnlockPanel"));
		// Claiming car 0 opens the first-purchase window, and buying that pack unlocks car 0.
		Play.Then("drag BuyCarScroller 0", "click ClaimButton");
		Assert.True(On("FirstPurchaseWindow"));
		Play.Then("click FirstPurchaseBuy");
		SDKManager.Instance().CompletePurchase();
		Play.Then("wait 0.1");
		Assert.True(G.cars[0].isunlcok);
	}

	[Fact]
	public void ItemCellsUnlockWithCoinsOrAWatchedAd()
	{
		// At start b1p1 is unlocked and b1p2 locked; clicking b1w2 selects it and shows its unlock
		// price.
		Play.Start("click Item_b1w2", "show");
		Assert.False(On("Item_b1p1Lock"));
		Assert.True(On("Item_b1p2Lock") && On("Item_b1w2Selected") && On("UnlockPrice"));
		Assert.False(On("Item_b1p1Selected"));
		MasterAudio.playedSounds.Clear();
		// Coins drop from 1000 to 700, so b1w2 costs 300; the Buy sound plays and neither the lock
		// nor the new-unlock marker remains.
		Play.Then("click UnlockCoin");
		Assert.True(new GDEItemData("b1w2").isunlcok);
		Assert.Equal(700, User.money);
		Assert.Contains("Buy", MasterAudio.playedSounds);
		Assert.False(On("Item_b1w2Lock") || On("NewUnlockItem"));
		User.money = 100;
		// b1p2 costs 400, more than the 100 coins left, so only the ad unlocks it.
		Assert.Contains("UnlockPrice: 400", Play.Then("click Item_b1p2", "show"));
		Assert.Contains("InfoText: Not enough coins!", Play.Then("click UnlockCoin", "show"));
		Play.Then("click InfoNo", "click UnlockWatchAd");
		Assert.False(new GDEItemData("b1p2").isunlcok);
		SDKManager.Instance().CompleteRewardAd();
		Assert.True(new GDEItemData("b1p2").isunlcok);
		// Clicking bus2 twice leaves it selected and shows no new-unlock marker.
		Play.Then("click Item_bus2", "click Item_bus2");
		Assert.True(On("Item_bus2Selected"));
		Assert.False(On("NewUnlockItem"));
	}

	[Fact]
	public void ShopPacksAddCoinsOnlyWhenPaid()
	{
		// The first-purchase pack offers 5000 coins for $0.99; coins stay at 1000 until the
		// purchase completes and reach 6000 a tenth of a second later.
		string o = Play.Start("click FirstPurchaseButton", "show", "click FirstPurchaseBuy");
		Assert.Contains("FirstPurchaseCoins: 5000\nFirstPurchasePrice: $0.99\nFirstPurchaseHot: HOT\n", o);
		Assert.Equal("Icon/FirstPurchase", GameObject.Find("FirstPurchaseIcon").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(1000, User.money);
		SDKManager.Instance().CompletePurchase();
		Play.Then("wait 0.1");
		Assert.Equal(6000, User.money);
		Assert.True(new GDEShopData("shop1").unLockItem.bought);
		Assert.False(On("FirstPurchaseButton"));
		// The true argument also returns packs on inactive objects; the second one is shop2 at
		// $4.99 with no hot flag.
		BuyCashButton pack2 = WidgetManager.Instance.widgets[0].GetComponentsInChildren<BuyCashButton>(true)[1];
		Assert.Equal("shop2", pack2.name);
		Assert.Equal("$4.99", pack2.priceText.text);
		Assert.False(pack2.hotFlag.activeSelf);
	}
}

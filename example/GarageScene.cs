/*
 * Builds the Garage scene in code. It makes the Garage component and canvas, the buy-car and
 * upgrade banners, the paint, wheel and skin scrollers, the tabs, the top bar with its daily and
 * first-purchase windows, the info and item-unlock windows, the item list, the shop widget, and
 * mode, map and level selection, then adds GarageExtras. Panel records each panel with its hide
 * flag in tweens. After Kit.Wire, each recorded panel gets its UITween, and then the item list and
 * every shop pack are filled with data. Kit.Begin runs first.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

// The Garage scene: the Garage with its tabs, scrollers, texts and buttons, the top bar, the windows and panels it opens.
public static class GarageScene
{
	/// <summary>
	/// Reset at the start of each Build and appended to only by Panel, so Panel may only be called
	/// from inside Build.
	/// </summary>
	static List<(GameObject o, bool hide)> tweens;

	public static void Build()
	{
		tweens = new List<(GameObject, bool)>();
		// The cell is loaded under the key GaragePrefabs registers, so that registration must have
		// run before Build. All three item scrollers share this one cell.
		CarItemsView cell = Resources.Load<GameObject>("Garage/ItemCell").GetComponent<CarItemsView>();
		Kit.Begin();
		Garage g = Kit.Add<Garage>("Garage");
		g.buyAllCarKey = "allcar";
		Kit.Obj("busSpace", g.transform);
		// The buy-car banner starts shown (hide false). The other banners start hidden.
		Transform c = Kit.Ui("Canvas").transform, buy = Panel("BuyCarBanner", c, false);
		GameObject s = Kit.Ui("BuyCarScroller", buy);
		g.buyCarScroller = s.AddComponent<EnhancedScroller>();
		BuyCarControl bc = s.AddComponent<BuyCarControl>();
		bc.scroller = g.buyCarScroller;
		bc.cellPrefab = Resources.Load<GameObject>("Garage/CarCell").GetComponent<EnhancedScrollerCellView>();
		g.carNeedMoney = Kit.Text("CarPrice", buy);
		g.CarNeedRealMoneyText = Kit.Text("CarRealPrice", buy);
		// CarLock and UpgardeBanner are both queued with hide true. The coin, real-money, claim
		// and ad buttons inside CarLock follow it.
		Transform lk = Panel("CarLock", buy, true), up = Panel("UpgardeBanner", c, true);
		g.cashBuyCarButton = Kit.Button("BuyCoinButton", lk, g.BuyCar);
		g.realMoneyBuyCarButton = Kit.Button("RealMoneyButton", lk, g.OnRealMoneyBuy);
		g.claimCarButton = Kit.Button("ClaimButton", lk, g.OnGiftCarClaim, false);
		RewardAdButton ad = Kit.Button("WatchAdButton", lk, null, false).gameObject.AddComponent<RewardAdButton>();
		ad.onRewarded.AddListener(g.WatchAdGetCar);
		g.watchadButton = ad.gameObject;
		Kit.Text("OnlyMoneyText", Panel("OnlyMoney", lk, true), "Real money only");
		g.buyAllCarBtn = Kit.Button("UnlockAllButton", buy, g.UnlockAllCarClicked).gameObject;
		// Each stat gets one slider on the buy banner and a copy with "2" appended on the upgrade
		// banner, e.g. speedLevel and speedLevel2.
		foreach (string n in new[] { "speedLevel", "speedMaxLevel", "handlLevel", "handlMaxLevel" })
		{
			Kit.Ui(n, buy).AddComponent<Slider>();
			Kit.Ui(n + "2", up).AddComponent<Slider>();
		}
		Button ub = Kit.Button("UpgradeButton", c, g.OnClickUpdate);
		// The upgrade button is queued directly, not through Panel, so it gets a UITween that
		// starts visible.
		tweens.Add((ub.gameObject, false));
		g.upDateNeedMoney = Kit.Text("UpgradePrice", ub.transform);
		g.fullDateNeedMoney = Kit.Text("FullUpgradePrice", up, "Watch an ad");
		g.level = Kit.Image("LevelBar", up);
		Kit.Button("FullUpgradeButton", up, g.OnFullUpdate);
		g.paintScroller = Items<PaintItemControl>("Paint", c, cell);
		g.wheelScroller = Items<WheelItemControl>("Wheel", c, cell);
		g.skinScroller = Items<SkinItemControl>("Skin", c, cell);
		Transform tabs = Kit.Ui("Tabs", c).transform;
		g.paintButton = Tab("PaintTab", tabs);
		g.wheelButton = Tab("WheelTab", tabs);
		g.skinButton = Tab("SkinTab", tabs);
		g.upgredeButton = Tab("UpgradeTab", tabs);
		g.buyCarButton = Tab("BuyCarTab", tabs);
		Kit.Button("PlayButton", c, g.Play);

		TopBarW top = Kit.Add<TopBarW>("TopBar", c);
		top.moneyText = Kit.Text("Money", top.transform);
		DailyBonusControl d = Kit.Add<DailyBonusControl>("DailyWindow", top.transform, false);
		Kit.Button("DailyClose", d.transform, () => d.gameObject.SetActive(false));
		Kit.Button("DailyButton", top.transform, top.OnDailySpinClick);
		GameObject fw = top.firstPurchaseWindow = Kit.Ui("FirstPurchaseWindow", top.transform, false);
		// Packs start with the first-purchase pack, keyed "shop1". Shop packs are appended later,
		// and all of them are filled only after Kit.Wire.
		var packs = new List<(BuyCashButton b, string key)> { (Pack("FirstPurchase", fw.transform), "shop1") };
		Kit.Button("FirstPurchaseClose", fw.transform, () => fw.SetActive(false));
		Kit.Add<FirstPurchaseSingleton>("FirstPurchase", c).button = Kit.Button("FirstPurchaseButton", top.transform, top.OnFirstPuechaseClick).gameObject;

		InfoWindowsCtrl info = Kit.Add<InfoWindowsCtrl>("InfoWindows", c);
		Transform w = (info.window = Kit.Ui("InfoWindow", info.transform, false)).transform;
		info.infoText = Kit.Text("InfoText", w);
		Kit.Button("InfoYes", w, info.Yes);
		Kit.Button("InfoNo", w, info.No);
		WatchAdToUnlockItem wa = Kit.Add<WatchAdToUnlockItem>("ItemUnlock", c);
		w = (wa.panel = Kit.Ui("ItemUnlockPanel", wa.transform, false)).transform;
		Kit.Text("ItemUnlockInfo", w, "Watch an ad to unlock");
		Kit.Button("ItemWatchAd", w, wa.WatchAd);

		// The item list: a paint, a locked paint, wheel and car; the coin / watch-ad unlock.
		ItemListCtrl list = Kit.Add<ItemListCtrl>("ItemList", c);
		NewUnlockItem nu = Kit.Add<NewUnlockItem>("NewUnlockItem", list.transform, false);
		nu.moneyText = Kit.Text("UnlockPrice", nu.transform);
		Kit.Button("UnlockCoin", nu.transform, nu.CoinClick);
		Kit.Button("UnlockWatchAd", nu.transform, nu.WatchAdClick);
		List<GDEItemData> items = new List<GDEItemData>();
		// Item types come from the key at 335. A 'u' as second character means a car ("bus2").
		// Otherwise a 'p' as third character means paint ("b1p1", "b1p2"). Anything else is a
		// wheel ("b1w2").
		foreach (string k in new[] { "b1p1", "b1p2", "b1w2", "bus2" })
		{
			Button b = Kit.Button("Item_" + k, list.transform, null);
			ItemBuyButton ib = b.gameObject.AddComponent<ItemBuyButton>();
			ib.type = k[1] == 'u' ? ItemBuyButton.ItemType.car : k[2] == 'p' ? ItemBuyButton.ItemType.paint : ItemBuyButton.ItemType.wheel;
			ib.button = b.GetComponent<Image>();
			ib.paintColor = Kit.Image(b.name + "Icon", b.transform);
			ib.SelectImage = Kit.Image(b.name + "Selected", b.transform, false);
			ib.carlock = Kit.Image(b.name + "Lock", b.transform);
			ib.needmoney = Kit.Text(b.name + "Price", b.transform);
			// ib is declared inside the loop body, so each button's listener calls its own
			// ItemBuyButton.
			b.onClick.AddListener(() => ib.OnClick());
			list.items.Add(ib);
			// items stays in step with list.items, one entry per button in the same order, for
			// list.Fill at the end.
			items.Add(new GDEItemData(k));
		}

		WidgetManager wm = Kit.Add<WidgetManager>("WidgetManager", c);
		// The shop panel is named after the ShopPanle enum value, starts inactive, and is opened
		// through the WidgetManager it is added to. Its close button pops the top widget.
		GameObject shop = Kit.Ui(WidgetName.ShopPanle.ToString(), wm.transform, false);
		wm.widgets.Add(shop);
		Kit.Button("ShopClose", shop.transform, () => WidgetManager.Instance.Pop());
		List<string> keys = Main.Sington().GetKeysBySchema("Shop");
		// One pack per Shop-schema key, named Pack1, Pack2 and so on in key order. An empty key
		// list gives no shop packs.
		for (int i = 0; i < keys.Count; i++)
			packs.Add((Pack("Pack" + (i + 1), shop.transform), keys[i]));

		ModeSelect ms = g.modeSelect = Kit.Add<ModeSelect>("ModeSelect", c, false);
		Kit.Button("SandBoxMode", ms.transform, ms.SandBoxClick);
		Kit.Button("FreeMode", ms.transform, ms.FreeClick);
		Kit.Button("LevelMode", ms.transform, ms.LevelClick);
		MapSelect_Test map = Kit.Add<MapSelect_Test>("MapSelect", c, false);
		ms.mapSelect = map.gameObject;
		map.nowMap = Kit.Text("NowMap", map.transform);
		Kit.Button("Scene1", map.transform, () => map.ChoosedScene("scene1"));
		Kit.Button("Scene2", map.transform, () => map.ChoosedScene("scene2"));
		Kit.Button("MapPlay", map.transform, map.OnPlay);
		// The level select panel starts hidden. Its LevelAndScenePanelControl is reached through
		// ms.levelSelect and from GarageExtras.LevelSelectScene.
		Transform lv = Panel("LevelSelect", c, true);
		LevelAndScenePanelControl lp = ms.levelSelect = lv.gameObject.AddComponent<LevelAndScenePanelControl>();
		LevelSelect ls = lp.levelSelect = lv.gameObject.AddComponent<LevelSelect>();
		lp.unlockAllLevelKey = "alllevel";
		lp.allLevelButton = Kit.Button("UnlockAllLevels", lv, lp.UnlockAllLevelClicked).gameObject;
		Kit.Button("LevelBack", lv, lp.Hide);
		ls.levelList = new List<GameObject>();
		// Builds Level1 to Level3, each with a name text, a lock image and three star images.
		for (int i = 1; i < 4; i++)
		{
			LevelIcon li = Kit.Button("Level" + i, lv, null).gameObject.AddComponent<LevelIcon>();
			li.GetComponent<Button>().onClick.AddListener(li.OnClick);
			Kit.Text(li.name + "Name", li.transform, li.name);
			li.lockObj = Kit.Image(li.name + "Lock", li.transform).gameObject;
			li.stars = new GameObject[3];
			for (int j = 0; j < 3; j++)
				li.stars[j] = Kit.Image(li.name + "Star" + j, li.transform).gameObject;
			ls.levelList.Add(li.gameObject);
		}

		GarageExtras.Build(c);
		// This must follow GarageExtras.Build, which adds GarageCamera. The Garage takes the
		// transform of the first Camera found.
		g.ccamera = Object.FindObjectOfType<Camera>().transform;
		Kit.Wire();
		// Panels get their UITween last, inner ones first: what they hold wakes before a hidden panel is switched off.
		for (int i = tweens.Count - 1; i >= 0; i--)
			tweens[i].o.AddComponent<UITween>().startHide = tweens[i].hide;
		// lv's UITween only exists after the loop above adds it, so this line has to come after
		// that loop.
		lp.uitween = new[] { lv.GetComponent<UITween>() };
		// Filling happens after Kit.Wire and after the tweens are added.
		list.Fill(items);
		foreach (var p in packs)
			p.b.FillInfo(new GDEShopData(p.key));
	}

	/// <summary>
	/// Creates a UI object under parent and queues it for a UITween whose startHide is hide.
	/// </summary>
	static Transform Panel(string name, Transform parent, bool hide)
	{
		GameObject o = Kit.Ui(name, parent);
		tweens.Add((o, hide));
		return o.transform;
	}

	/// <summary>
	/// Puts the scroller inside a hidden "&lt;name&gt;Banner" panel. Its T control gets the shared
	/// cell and the scroller, which is returned for the matching Garage field.
	/// </summary>
	static EnhancedScroller Items<T>(string name, Transform parent, CarItemsView cell) where T : ItemControlBase
	{
		GameObject o = Kit.Ui(name + "Scroller", Panel(name + "Banner", parent, true));
		T control = o.AddComponent<T>();
		control.cellPrefab = cell;
		return control.scroller = o.AddComponent<EnhancedScroller>();
	}

	/// <summary>
	/// A tab is a button with a ThreeStateButton whose chosen-mark image starts inactive.
	/// </summary>
	static ThreeStateButton Tab(string name, Transform parent)
	{
		ThreeStateButton t = Kit.Button(name, parent, null).gameObject.AddComponent<ThreeStateButton>();
		t.choosedMark = Kit.Image(name + "Mark", t.transform, false).gameObject;
		return t;
	}

	// A shop pack; FillInfo renames it after its pack key.
	static BuyCashButton Pack(string name, Transform parent)
	{
		// Wires the icon, coin, price and HOT texts and the buy button into the pack. Its data
		// comes later, from FillInfo.
		BuyCashButton b = Kit.Add<BuyCashButton>(name, parent);
		b.icon = Kit.Image(name + "Icon", b.transform);
		b.coinText = Kit.Text(name + "Coins", b.transform);
		b.priceText = Kit.Text(name + "Price", b.transform);
		b.hotFlag = Kit.Text(name + "Hot", b.transform, "HOT").gameObject;
		Kit.Button(name + "Buy", b.transform, b.ClickBuy);
		return b;
	}
}

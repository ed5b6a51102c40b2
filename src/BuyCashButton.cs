using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class BuyCashButton : SDKComponent {
	public GDEShopData _data;
	public bool removeAd = false;
	
	public Image icon;
	public Text coinText;
	public Text priceText;
	public GameObject hotFlag;
	
	void Start () {
		
	}
	
	public void ClickBuy () {
		// Starts billing for the unlock item's purchase id; coins are credited in BuySucceeded,
		// not here.
		SDKManager.Instance().BillItem(this,_data.unLockItem.purchaseId);
	}
	
	public override void BuySucceeded () {
		Main.EarnMoney(_data.unLockItem.coin, true);
		Main.SellUnlockItems(_data.unLockItem);
	}
	
	public void FillInfo (GDEShopData target) {
		// Must be called before use, since every other method reads _data.
		_data = target;
		FillInfo();
	}
	
	void FillInfo () {
		gameObject.name = _data.Key;
		string mySpr = _data.icon;
		// A shop entry without its own icon falls back to the unlock item's first-purchase icon.
		if (string.IsNullOrEmpty(mySpr)) {
			mySpr = _data.unLockItem.firstPurchaseIcon;
		}
		icon.sprite = Resources.Load<Sprite>(mySpr);
		icon.SetNativeSize();
		coinText.text = _data.unLockItem.coin.ToString();
		priceText.text = UnlockTypePanel.GetUsdPrice(_data.unLockItem.usd);
		
		// The hot flag is optional in the layout, so a missing object is skipped.
		if (hotFlag != null)
			hotFlag.SetActive(_data.hotFlag);
	}
}

/*
 * Shows and hides the level panel and sells an unlock of every level. The purchase is started
 * through SDKManager, and BuySucceeded marks all level data unlocked, refreshes each level icon
 * and hides the unlock button when nothing is left locked. The most recently started instance is
 * reachable through the static instance property.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using eeGames.Widget;

public class LevelAndScenePanelControl : SDKComponent {
	
	public bool isShow;
	private static LevelAndScenePanelControl _instance;
	public static LevelAndScenePanelControl instance { get { return _instance; } }
	public UITween[] uitween;
	public LevelSelect levelSelect;
	public string unlockAllLevelKey;
	public GameObject allLevelButton;
	
	// Use this for initialization
	void Start () {
		
		_instance = this;
		isShow = false;
		SetLevelButtonState();
	}
	
	[ContextMenu("Show")]
	public void Show(){
		isShow = true;
		
		// Without tweens, the panel is shown or hidden by scaling it between one and zero.
		if(uitween.Length > 0)
		{
			for(int i=0;i< uitween.Length;i++){
				uitween[i].Show();
			}
		}
		else
		{
			transform.localScale = Vector3.one;
		
		}
	
	}
	
	[ContextMenu("Hide")]	
	public void Hide(){
		
		isShow = false;
		
		if(uitween.Length > 0)
		{
			for(int i=0;i< uitween.Length;i++){
				uitween[i].Hide();
			}
		}
		else
		{
			transform.localScale = Vector3.zero;
		
		}
	
	}
	
	public void UnlockAllLevelClicked()
	{
		SDKManager.Instance().BillItem(this, unlockAllLevelKey);
		AnalyticsEvent.LogUnlockItemClickEvent("All level", "ByDollar");
	}
	
	public override void BuySucceeded ()
	{
		
		List<GDELevelDataData> alldate = GDEDataExtensions.GetDataList<GDELevelDataData>();
		
		for(int i =0 ;i < alldate.Count;i ++)
		{
			alldate[i].isunlock = true;
		}
		
		// keys[i] is paired with levelList[i], so the schema must list at least as many keys as
		// there are icons, in the same order.
		List<string> keys = Main.Sington().GetKeysBySchema("LevelData");
		
		for(int i = 0;i<levelSelect.levelList.Count;i++)
		{
			GDELevelDataData leveldate;
			Main.Sington().GetGameDate().TryGetCustom<string, object , GDELevelDataData>(keys[i], out leveldate);
			
			// The first five characters of the key are dropped and the rest is parsed as the level
			// number.
			levelSelect.levelList[i].GetComponent<LevelIcon>().level = int.Parse(leveldate.Key.Remove(0,5));
			levelSelect.levelList[i].GetComponent<LevelIcon>().starCount = leveldate.nowStars;
			
			if(leveldate.isunlock==false)
			{
				levelSelect.levelList[i].GetComponent<LevelIcon>().SetLock();
			}
			else
			{
				levelSelect.levelList[i].GetComponent<LevelIcon>().SetUnLock();	
			}
		}
		
		SetLevelButtonState();
		
		AnalyticsEvent.LogUnlockItemSuccessEvent("All level", "ByDollar");
	}
	
	public void SetLevelButtonState ()
	{
		// True means at least one level is still locked; when none are locked or there is no level
		// data, the button is hidden.
		bool state = false;
		
		List<GDELevelDataData> alldate = GDEDataExtensions.GetDataList<GDELevelDataData>();
		
		for(int i =0 ;i < alldate.Count;i ++)
		{
			if(alldate[i].isunlock == false)
			{
				state = true;
				break;
			}
		}
		
		allLevelButton.SetActive(state);
	}
	
}

/*
 * Shows the Help tween when enabled and changes scene to Garage or LevelSelect.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class HelpCtrl : MonoBehaviour {

	void  OnEnable()
	{
		UITween.ShowTween("Help");
	}

	public void  OnBack()
    {
        ChangeScene.StartChange("Garage", 2);
	}
	
	public void  OnPlay()
    {
        ChangeScene.StartChange("LevelSelect", 2);
	}
	
}

/*
 * Shows and loads the saved scene at start and lets a button change the saved scene name. On play,
 * it swaps scenes before opening the in-game scene through Loading.
 */
using UnityEngine;
using GameDataEditor;
using DG.Tweening;

public class MapSelect_Test : MonoBehaviour {

	public UnityEngine.UI.Text nowMap;
	
	// Use this for initialization
	void Start () {
		nowMap.text = Main.Sington().GetUserData().nowScene;
		MultiSceneManage.GetSingle().LoadScene (Main.Sington().GetUserData().nowScene);
	}
	public void ChoosedScene(string _scene = "scene1"){
		Main.Sington().GetUserData().nowScene = _scene;
		nowMap.text = _scene;
	}
	
	public void CheckDestroyScene(){
		MultiSceneManage.GetSingle().CheckDestroyScene (Main.Sington().GetUserData().nowScene);
	}
	
	public void OnPlay(){
		
		// When an old scene was destroyed, the load waits 0.1 seconds of unscaled time, by which
		// point the Destroy issued in CheckDestroyScene has taken effect.
		if(MultiSceneManage.GetSingle().CheckDestroyScene (Main.Sington().GetUserData().nowScene)){
			
			DOVirtual.DelayedCall (0.1f,()=>{
				
				MultiSceneManage.GetSingle().LoadScene (Main.Sington().GetUserData().nowScene);
				Loading.LoadScene("ingame 3","Loading");
				
			},true);
			
		}else{
			MultiSceneManage.GetSingle().LoadScene (Main.Sington().GetUserData().nowScene);
			Loading.LoadScene("ingame 3","Loading");
		}
	}
}

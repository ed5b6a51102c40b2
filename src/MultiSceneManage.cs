/*
 * Keeps one persistent manager that tracks the current SceneItem and swaps scenes additively.
 * LoadScene destroys a SceneItem with a different name and loads the requested scene, or only
 * refreshes the current one when the names match. GetSingle creates the manager on first use and
 * fills the scene data and the saved scene name from Main. A new SceneItem registers itself in
 * Awake through the nowScene setter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using DG.Tweening;

public class MultiSceneManage : MonoBehaviour {
    public List<GDESceneDataData> sceneDataDatas;
	
	private static MultiSceneManage single;
	
	public static string nowSceneName = "scene1";
	
	private SceneItem now_Scene;
	
	public SceneItem nowScene{
		get{ 
			// Falls back to searching the loaded scenes when nothing is registered or the
			// registered object was destroyed.
			if(now_Scene == null)
				now_Scene  = FindObjectOfType<SceneItem>();
			return now_Scene;
		}
		set{
			now_Scene = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void LoadScene(string _sceneName = "scene1",System.Action callback = null){
		
		if(nowScene != null){
			
			if(now_Scene.sceneName != _sceneName){
				Destroy(now_Scene.gameObject);
				LoadOneScene(_sceneName);
			}else{ 
				now_Scene.FillInfo ();
			}
		}else{
			LoadOneScene(_sceneName);
		}
		
		// callback runs after 0.1 seconds of unscaled time; a null callback schedules nothing.
		if(callback != null)
			DOVirtual.DelayedCall (0.1f,delegate() {
				if(callback != null)
					callback();
			},true);
		
	}
	
	public bool CheckDestroyScene(string _sceneName = "scene1"){
		// Returns true only when a SceneItem with a different name was found and destroyed.
		if(now_Scene = FindObjectOfType<SceneItem>()){
			if(now_Scene.sceneName != _sceneName){
				Destroy(now_Scene.gameObject);
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
	
	private void LoadOneScene(string _sceneName = "scene1"){
		
		nowSceneName = _sceneName;
		// An additive load completes later, so the search on the next line may not find the new
		// scene's SceneItem; that SceneItem's Awake sets nowScene once it appears.
		Application.LoadLevelAdditive (_sceneName);
		now_Scene = FindObjectOfType<SceneItem>();
	}
	
	public static MultiSceneManage GetSingle(){
		if(single == null){
			GameObject singleObj = new GameObject();
			singleObj.name = "MultiSceneManage";
			DontDestroyOnLoad (singleObj);
			single = singleObj.AddComponent<MultiSceneManage>();
			
            single.sceneDataDatas = Main.Sington().GetAnyData<GDESceneDataData>("SceneData");
			nowSceneName = Main.Sington().GetUserData().nowScene;
			return single;
		}else{
			return single;
		}
	}

	public IEnumerator DestroyObj(Transform _target){
		
		List<GameObject> childen = new List<GameObject>();
		
		yield return new WaitForFixedUpdate ();
		
		for (int i=0;i<_target.childCount;i++){
			childen.Add (_target.GetChild (i).gameObject);
		}
		
	}
}

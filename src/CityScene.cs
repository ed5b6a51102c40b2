/*
 * Loads the shared TwoCityScene additively at most once per run, using a static flag that is also
 * set when the scene is already present.
 */
using UnityEngine;

public class CityScene : MonoBehaviour {

	public static bool hasLoadCity;	
	public bool dontDestoy;
	public string sceneName = "scene1";
	
	// Use this for initialization
	void Start () {
		if(dontDestoy)
			DontDestroyOnLoad (this.gameObject);
		
		CheckCityScene ();
	}

	public static void CheckCityScene(){
		
		if(!hasLoadCity && GameObject.Find("TwoCityScene") != null){
			hasLoadCity = true;
		}
		
		if(!hasLoadCity){
			Application.LoadLevelAdditive ("TwoCityScene");
			hasLoadCity = true;
		}
		
	}
	
}

/*
 * Each frame, shows hasObject or noObject according to the promotion flag. While hasObject is
 * active, it plays yoAnimation once whenever timeDuration unscaled seconds have passed since the
 * last play ended, then shows the named UI tween.
 */
using UnityEngine;
using eeGames.Widget;

public class MoreGameAnimation : MonoBehaviour {
	
	public bool hasPromote;
	public GameObject hasObject;
	public GameObject noObject;
	public float timeDuration;
	public UiAnimation yoAnimation;
	public string uitweenname = "yojoShake";
	
	private float timer;
	private bool isPlaying;
	
	
	// Use this for initialization
	void Start () {
		
		// Starting at timeDuration lets the first play begin on the first frame hasObject is
		// active.
		timer = timeDuration;
	}
	
	// Update is called once per frame
	void Update () {
		
		hasObject.SetActive(PromotSystem.PromotSystemManagers.Instance().enablePromot);
		noObject.SetActive(!PromotSystem.PromotSystemManagers.Instance().enablePromot);
		
		if(hasObject.activeInHierarchy || hasObject.activeSelf){
			
			timer += Time.unscaledDeltaTime;
			
			if(!isPlaying && timer > timeDuration){
				
				isPlaying = true;
				
				yoAnimation.PlayOnce(EndPlayAnimation,true);
			
			}
		}
		
		
	}
	
	
	public void EndPlayAnimation(){ 
		timer = 0;
		isPlaying = false;
		
		UITween.ShowTween (uitweenname,true);
	}
}

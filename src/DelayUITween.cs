/*
 * Replays the named UI tween forever, once every looptime seconds, starting looptime seconds after
 * Start.
 */
using UnityEngine;
using System.Collections;
using eeGames.Widget;

public class DelayUITween : MonoBehaviour {
	
	public string uitweenname;
	public float looptime = 3f;
	
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine (DelayPlayUITween());
		
	}
	
	IEnumerator DelayPlayUITween(){
		
		
		while(true){
			
			yield return new WaitForSeconds (looptime);
			
			UITween.ShowTween (uitweenname,true);
		
		}
		
		
		
	}
	
}

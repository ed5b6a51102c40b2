using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DG.Tweening;

public class ChengeMap : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
}

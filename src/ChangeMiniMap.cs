/*
 * Copies the sprite, size and centre offset of one of several reference map images into the shown
 * map and its parent, choosing the image from the current scene's name.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DG.Tweening;

public class ChangeMiniMap : MonoBehaviour {
	
	public Image[] maps;
	public RectTransform mapParent;
	public Image map;
	public MapSelectCreater mapSelectCreater;
	public MiniMap miniMap;
	public bool isMiniMap = true;
	
	// Use this for initialization
	void Awake () {
		print(Main.Sington().GetUserData().nowScene);
		// The first five characters are dropped and the rest is parsed as a number, so nowScene
		// "scene3" gives 3.
		SetMap(int.Parse(Main.Sington().GetUserData().nowScene.Remove(0,5)));
	}
	
	public void SetMap(int _map){
		
		// _map is 1-based, so 3 selects maps[2]. It must lie between 1 and maps.Length.
		_map -=1;
		for(int i=0;i<maps.Length;i++){
			
			if(i == _map){
				map.sprite = maps[i].sprite;
				map.rectTransform.sizeDelta = maps[i].rectTransform.sizeDelta;
				// The negated anchored position recentres the chosen map, and goes to the minimap
				// or to the map selector depending on isMiniMap.
				if(isMiniMap)
					miniMap.centeroffset = -maps[i].rectTransform.anchoredPosition;
				else
					mapSelectCreater.centeroffset = -maps[i].rectTransform.anchoredPosition;
			}
		}
		
		mapParent.sizeDelta = maps[_map].rectTransform.sizeDelta;
		
	}
}

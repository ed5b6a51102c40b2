/*
 * Tweens this renderer's material instance's _TintColor from its current value to endColor and
 * back, taking time seconds each way, for 10000 loops.
 */
using UnityEngine;
using DG.Tweening;

public class MaterialColorBlink : MonoBehaviour {
  
    private Material material;
    public float time = 1.0f;
    public Color startColor = Color.white;
    public Color endColor = Color.clear;
  
	// Use this for initialization
	void Start () {
        material = GetComponent<MeshRenderer>().material;
		material.DOColor(endColor,"_TintColor",time).SetLoops(10000,LoopType.Yoyo);
    }
}

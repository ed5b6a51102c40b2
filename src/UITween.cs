/*
 * Pops panels in and out by scale with DOTween on unscaled time. A static registry, joined on
 * Awake and left on OnDestroy, lets code reach every panel with a given GameObject name. Each
 * change first goes through Play, which kills the running tween, records the state and activates
 * the object for a show. An animated hide ends by deactivating the object; SetShow and SetHide
 * jump straight to the end state.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UITween : MonoBehaviour
{
    static List<UITween> tweens = new List<UITween>();

    public float showTime = 0.3f;
    public bool startHide;
    bool isShow = true;
    Tween tween;

    void Awake()
    {
        // Destroyed entries are dropped here as well as in OnDestroy. Each static call acts on
        // every panel with the name and logs when none match.
        tweens.RemoveAll(t => t == null);
        tweens.Add(this);
        if (startHide)
            SetHide();
    }

    void OnDestroy()
    {
        tweens.Remove(this);
    }

    static List<UITween> Find(string name)
    {
        List<UITween> list = tweens.FindAll(t => t != null && t.name == name);
        if (list.Count == 0)
            Debug.Log("UITween not found: " + name);
        return list;
    }

    public static void ShowTween(string name, bool flag = false)
    {
        foreach (UITween t in Find(name))
            t.Show(flag);
    }

    public static void HideTween(string name)
    {
        foreach (UITween t in Find(name))
            t.Hide();
    }

    public static void SetTweenShow(string name)
    {
        foreach (UITween t in Find(name))
            t.SetShow();
    }

    public static void SetTweenHide(string name)
    {
        foreach (UITween t in Find(name))
            t.SetHide();
    }

    public void Show()
    {
        Show(false);
    }

    // flag: play the show again even when already shown
    public void Show(bool flag)
    {
        if (isShow && !flag)
            return;
        Play(true);
        // Starts from zero, so a forced replay grows again from nothing.
        transform.localScale = Vector3.zero;
        tween = transform.DOScale(Vector3.one, showTime).SetUpdate(true);
    }

    public void Hide()
    {
        if (!isShow)
            return;
        Play(false);
        tween = transform.DOScale(Vector3.zero, showTime).SetUpdate(true).OnComplete(() => gameObject.SetActive(false));
    }

    public void SetShow()
    {
        Play(true);
        transform.localScale = Vector3.one;
    }

    public void SetHide()
    {
        Play(false);
        transform.localScale = Vector3.zero;
        gameObject.SetActive(false);
    }

    void Play(bool show)
    {
        if (tween != null)
            tween.Kill();
        tween = null;
        isShow = show;
        if (show)
            gameObject.SetActive(true);
    }
}

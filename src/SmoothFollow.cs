/*
 * Each frame, eases the camera toward a point fixed to the target and aims it at a look point on
 * the target. Both points come from the FollowData picked by name. A CarBackCameraDeal on the same
 * object replaces the offset, and useShake jitters the height. A fade switch tweens fadeImage to
 * black, snaps to the view, then fades back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public List<FollowData> followDatas = new List<FollowData>();
    public FollowData nowFollowData;
    public float damping = 5f;
    public float shake = 0.05f;
    public Image fadeImage;

    public void ChangeCameraByName(string name, bool atOnce = false)
    {
        nowFollowData = followDatas.Find(d => d.name == name);
        if (atOnce)
            Follow(1);
    }

    public void ChangeCameraByNameWithFade(string name, float fadeTime, float delay)
    {
        DOTween.Kill(fadeImage);
        fadeImage.DOColor(Color.black, fadeTime).SetDelay(delay).OnComplete(() =>
        {
            ChangeCameraByName(name, true);
            fadeImage.DOColor(Color.clear, fadeTime);
        });
    }

    void Update()
    {
        // Clamped, so a long frame jumps straight to the goal: damping 5 moves 10% of the way at
        // 0.02 s, and all of it at 0.3 s.
        Follow(Mathf.Clamp01(damping * Time.deltaTime));
    }

    void Follow(float t)
    {
        if (target == null)
            return;
        CarBackCameraDeal deal = GetComponent<CarBackCameraDeal>();
        Vector3 offset = deal ? deal.Offset(nowFollowData) : nowFollowData.offset;
        Vector3 pos = Vector3.Lerp(transform.position, target.position + target.rotation * offset, t);
        if (nowFollowData.useShake)
            pos.y += Random.Range(-shake, shake);
        transform.position = pos;
        transform.rotation = Quaternion.LookRotation(target.position + target.rotation * nowFollowData.lookOffset - pos);
    }
}

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// A frame animation on an Image: PlayOnce shows each frame for frameTime (unscaled when asked), then calls back.
public class UiAnimation : MonoBehaviour
{
    public Image image;
    public Sprite[] frames;
    public float frameTime = 0.1f;
    UnityAction onEnd;
    bool unscaled;
    float timer;

    public void PlayOnce(UnityAction callback, bool ignoreTimeScale)
    {
        onEnd = callback;
        unscaled = ignoreTimeScale;
        timer = 0;
    }

    void Update()
    {
        if (onEnd == null)
            return;
        int frame = (int)(timer / frameTime);
        if (frame < frames.Length)
        {
            image.sprite = frames[frame];
            timer += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            return;
        }
        UnityAction end = onEnd;
        onEnd = null;
        end();
    }
}

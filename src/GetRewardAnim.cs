/*
 * Shows this object for animTime seconds, then hides it.
 */
using UnityEngine;

public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 1f;

    public void PlayAnim()
    {
        gameObject.SetActive(true);
        // Cancelling first means a replay restarts the timer instead of being hidden early by an
        // earlier Invoke.
        CancelInvoke();
        Invoke("Hide", animTime);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}

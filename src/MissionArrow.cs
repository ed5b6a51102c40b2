/*
 * Each frame, while lookTarget is set, turns the arrow to face it; ChangeColor sets its material's
 * _Color.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour
{
    public Transform lookTarget;
    public Renderer arrowRenderer;

    void Update()
    {
        if (lookTarget != null)
            transform.rotation = Quaternion.LookRotation(lookTarget.position - transform.position);
    }

    public void ChangeColor(Color color)
    {
        arrowRenderer.material.SetColor("_Color", color);
    }
}

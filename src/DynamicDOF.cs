/*
 * Each frame casts an unbounded ray along origin's forward axis and moves target to the first hit
 * point; on a miss, target stays where it was.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class DynamicDOF : MonoBehaviour
{
    public Transform origin;
    public GameObject target;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Ray scanningRay = new Ray(origin.position, origin.forward);
        RaycastHit targetPos;

        if (Physics.Raycast(scanningRay, out targetPos, Mathf.Infinity))
        {
            // The debug ray has length one and is drawn whether or not anything was hit.
            Debug.DrawRay(origin.position, origin.forward, Color.cyan);
            target.transform.position = targetPos.point;
        }
        else
        {
            Debug.DrawRay(origin.position, origin.forward, Color.cyan);
        }
    }
}

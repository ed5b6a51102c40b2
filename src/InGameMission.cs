/*
 * Holds the level's target lists, the star state and the result texts. GetNearestTarget picks the
 * closest main or other target. The Open and Close star calls only set flags, which show on screen
 * only after FreashStars.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameMission : MonoBehaviour
{
    public List<Transform> mainTarget = new List<Transform>();
    public List<Transform> otherTarget = new List<Transform>();
    public float firstCameraKeepTime;
    public GameObject[] stars;
    public bool[] starOn = new bool[3];
    public string[] succeedInfos;
    public string[] failInfos;

    public Transform GetNearestTarget(Transform from, bool other)
    {
        Transform nearest = null;
        foreach (Transform t in other ? otherTarget : mainTarget)
        {
            // Returns null when the chosen list is empty. On equal distances the earlier target is
            // kept.
            if (nearest == null || Vector3.Distance(t.position, from.position) < Vector3.Distance(nearest.position, from.position))
                nearest = t;
        }
        return nearest;
    }

    public void OpenStar(int index)
    {
        // Index must be 0 to 2 for the default array, or this throws.
        starOn[index] = true;
    }

    public void CloseStar(int index)
    {
        starOn[index] = false;
    }

    public string SucceedInfo(int index)
    {
        return succeedInfos[index];
    }

    public string FailInfo(int index)
    {
        return failInfos[index];
    }

    public void FreashStars()
    {
        // Needs starOn to be at least as long as stars, or the loop throws.
        for (int i = 0; i < stars.Length; i++)
            stars[i].SetActive(starOn[i]);
    }
}

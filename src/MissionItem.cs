using System.Collections.Generic;
using UnityEngine;

// Base of a mission stop: its name, the extra data it registers for the mission map, and its step hooks.
public class MissionItem : MonoBehaviour
{
    public string nodeName;
    public int missionId;
    public Dictionary<string, object> exData = new Dictionary<string, object>();

    public virtual void GetExData()
    {
        exData = new Dictionary<string, object>();
    }

    public void RegisterValue(object value, string key)
    {
        exData[key] = value;
    }

    public virtual void MissionInit()
    {
    }

    public virtual void MissionStart()
    {
    }

    public virtual void MissionComplete()
    {
    }

    public virtual void ShowMission()
    {
        gameObject.SetActive(true);
    }

    public virtual void HideMission()
    {
        gameObject.SetActive(false);
    }

    public virtual void MissionReset()
    {
        name = nodeName;
    }

    // An active copy of the prefab under parent; in world space or at the prefab's local pose.
    public GameObject CopyObj(GameObject prefab, Transform parent, bool worldSpace)
    {
        GameObject copy = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
        copy.transform.SetParent(parent, worldSpace);
        if (!worldSpace)
        {
            copy.transform.localPosition = prefab.transform.localPosition;
            copy.transform.localRotation = prefab.transform.localRotation;
        }
        copy.SetActive(true);
        return copy;
    }
}

/*
 * Starts the level's mission nodes 0.1 s after Start, or whenever LoadAsset is called. In free
 * mode every node starts at once, and each one removes its own target and notifies the rule when
 * done. In other modes the nodes form a chain: each completion starts the next node, and the last
 * one posts MissionComplete.
 */
using System.Collections.Generic;
using UnityEngine;

public class EasyPrefabNode : MonoBehaviour
{
    public bool AutoCreat = true;
    public List<MissionNode> nodes = new List<MissionNode>();

    void Start()
    {
        if (AutoCreat)
            LoadAsset();
    }

    public void LoadAsset()
    {
        // The short delay lets other objects finish their own start-up before the nodes begin.
        Invoke("StartNodes", 0.1f);
    }

    // free mode: every pick-up point at once; otherwise the nodes one after the other
    void StartNodes()
    {
        if (ModeInfo.GetSington().gameMode != NowGameMode.FreeMode)
        {
            // An empty list starts nothing and posts no MissionComplete.
            if (nodes.Count > 0)
                StartNode(0);
            return;
        }
        foreach (MissionNode node in nodes)
        {
            MissionNode n = node;
            CarParkGameRule.single.ingameMission.mainTarget.Add(n.transform);
            n.completeEvent = () =>
            {
                CarParkGameRule.single.ingameMission.mainTarget.Remove(n.transform);
                CarParkGameRule.single.OnFreeModeCheckPointEnter();
            };
            n.MissionStart();
        }
    }

    void StartNode(int index)
    {
        MissionNode node = nodes[index];
        CarParkGameRule rule = CarParkGameRule.single;
        rule.ingameMission.mainTarget.Add(node.transform);
        rule.GoTarget(node.gameObject);
        node.completeEvent = () =>
        {
            rule.ingameMission.mainTarget.Remove(node.transform);
            rule.ClearExtraPoint();
            // For example, with three nodes, finishing index 2 makes 3 < 3 false, so
            // MissionComplete is posted.
            if (index + 1 < nodes.Count)
                StartNode(index + 1);
            else
                NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        };
        node.MissionStart();
    }
}

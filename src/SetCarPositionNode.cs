using UnityEngine;

public class SetCarPositionNode : MonoBehaviour
{
    // level mode starts the bus here (free and sandbox mode read this point in CarParkGameRule)
    void Start()
    {
        if (ModeInfo.GetSington().gameMode == NowGameMode.LevelMode)
        {
            CarParkGameRule rule = CarParkGameRule.single;
            rule.userCar.transform.position = transform.position + Vector3.up * rule.carInitUpOffset;
            rule.userCar.transform.eulerAngles = transform.eulerAngles;
        }
    }
}

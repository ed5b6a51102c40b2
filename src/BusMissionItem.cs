/*
 * Runs one bus stop in a mission. It copies a hidden get-on or get-off node from its prefab,
 * starts the copy after a short delay, and on completion updates the passenger counts kept by the
 * current SceneItem and BusMissionManage. WaitStartGetOn must run before StartGetOn, because
 * StartGetOn uses the copy and the passenger count that WaitStartGetOn sets up. MissionReset
 * destroys both copies, so the next run starts from fresh ones.
 */
using UnityEngine;
using DG.Tweening;

public class BusMissionItem : MissionItem {

    public GameObject getOnBusNodePrefab;
    public GameObject getOffBusNodePrefab;
    public string stationName;
    
    private MissionNode getOnBusNode;
    private MissionNode getOffBusNode;

    public GameObject busStation;
    public Transform bestCarPosition;

    private int getOnPeopleNumber;

    public Transform inSceneUIPosition;

    /// <summary>
    /// Decides whether busStation is shown, is copied onto the get-on prefab's GetOnBusNode in
    /// MissionInit, and is registered in GetExData.
    /// </summary>
    public bool haveBusStation = true;

	public override void GetExData ()
	{
		base.GetExData ();
		
		// Adds the station flag and name to the values registered by the base class.
		RegisterValue (haveBusStation, "haveBusStation");
		RegisterValue (stationName, "stationName");
	}

    public void SaveCarPosition()
    {
		
		Debug.Log ("------------------SaveCarPosition");
		
		// When no marker is set, the user car's own transform is stored in the field, so this and
		// every later save use the car's current pose.
		if(bestCarPosition == null){
			bestCarPosition = CarParkGameRule.single.userCar.transform;
		}
		
        MultiSceneManage.GetSingle().nowScene.StoreCarPosition(bestCarPosition.position, bestCarPosition.eulerAngles);
    }

	public override void MissionInit ()
	{
		base.MissionInit ();
		if(busStation!= null)
			busStation.SetActive(haveBusStation);
		// The flag goes on the prefab, which WaitStartGetOn copies from.
		if (getOnBusNodePrefab.GetComponent<GetOnBusNode>() != null)
		{
			getOnBusNodePrefab.GetComponent<GetOnBusNode>().haveBusStation = this.haveBusStation;
		}
	
		// Both prefabs stay inactive; only their copies are started.
		getOnBusNodePrefab.SetActive(false);
		getOffBusNodePrefab.SetActive(false);
	}

    public override void MissionStart()
    {
        base.MissionStart();
    } 

    [ContextMenu("geton")]
    public void WaitStartGetOn()
    {
        name = nodeName + "--WaitStartGetOn...";
        // The assignment inside the condition keeps the copy's MissionNode, and the delayed setup
        // runs only when the copy has one.
        if (getOnBusNode = CopyObj(getOnBusNodePrefab, getOnBusNodePrefab.transform.parent, false).GetComponent<MissionNode>())
        {
			// Passing true makes DOTween ignore time scale, so the 0.2-second wait still runs
			// while the game is paused.
			DOVirtual.DelayedCall(0.2f,()=>{
			
                SetGetOnPeopleNumber();
                getOnBusNode.MissionStart();
                getOnBusNode.GetComponent<GetOnBusNode>().parkAre.gameObject.SetActive(false);
            },true);
        }
    }
	
	/// <summary>
	/// Waits 0.25 seconds, longer than the 0.2-second delay in WaitStartGetOn. It then copies the
	/// chosen passenger count into the scene's saved count and hooks _callBack to the get-on node's
	/// completion. With _autoParkOK it also marks parking done, using the user car's BusRoadInfo.
	/// </summary>
	public void StartGetOn(System.Action _callBack = null,bool _autoParkOK = false){
			
		DOVirtual.DelayedCall(0.25f,()=>{
			
			
			Debug.Log(" //开始上车记录nextMission,并且软存");
			BusMissionManage.single.FreshNextMission();
		
			MultiSceneManage.GetSingle().nowScene.nowPeopleNumber = getOnPeopleNumber;
			
            name = nodeName + "--StartGetOn...";
         
            getOnBusNode.completeEvent = () =>
            {
                if (_callBack != null)
                    _callBack();  
            };
			
			if(_autoParkOK){
				getOnBusNode.GetComponent<GetOnBusNode>().SetParkOK(CarParkGameRule.single.userCar.GetComponentInChildren<BusRoadInfo>()); 
			}
            
            
        },true);
    }

    public void SetGetOnPeopleNumber()
    {
        if (getOnBusNode == null)
            return;
       
        // Integer Random.Range excludes its upper bound, so 6 to 11 passengers wait.
        getOnPeopleNumber = Random.Range(6, 12);

        getOnBusNode.GetComponent<GetOnBusNode>().waitPeopleCount = getOnPeopleNumber;
    }

    public void StartGetOff(System.Action _callBack = null,bool _autoParkOK = false)
    {
		
		// The stop becomes a main target before the copy exists, and the get-off completion
		// handler removes it again.
		CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
		CarParkGameRule.single.GoTarget(gameObject);
		
        name = nodeName + "--StartGetOff...";
		
		

		
		Debug.Log("enter game-->");
		
		
        if (getOffBusNode = CopyObj(getOffBusNodePrefab, getOffBusNodePrefab.transform.parent, false).GetComponent<MissionNode>())
        {
			
			DOVirtual.DelayedCall(0.2f,()=>{
				
				getOffBusNode.MissionStart();
				
				// Order on completion: record the drop-off count, clear this map's passenger
				// count, advance the mission, save the car in sandbox mode only, broadcast
				// DoMissionReset, then run the callback.
				getOffBusNode.completeEvent = () =>
				{

					Debug.Log("  //下车事件//获得站位点的人数、下车记录nowMission的软存位置");
					
					CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
					BusMissionManage.single.getOffpassengeNumber = getOffBusNode.GetComponent<GetOffBusNode>().peopleNumber;
					 
					MultiSceneManage.GetSingle().nowScene.nowPeopleNumber = 0;
					 
					BusMissionManage.single.FreshNowMission();
					
					if(ModeInfo.GetSington().gameMode == NowGameMode.SandBoxMode){
						SaveCarPosition();
					}
					
					NotificationCenter.DefaultCenter.PostNotification (this, "DoMissionReset");
					
					if (_callBack != null)
						_callBack();
				};
				
				// With _autoParkOK the node is marked parked at once, using the BusRoadInfo found
				// under the user car.
				if(_autoParkOK){
					getOffBusNode.GetComponent<GetOffBusNode>().SetParkOK(CarParkGameRule.single.userCar.GetComponentInChildren<BusRoadInfo>()); 
				}
			
			},true);
			
        }
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
    }

    public override void ShowMission()
    {
        base.ShowMission();
    }

    public override void HideMission()
    {
        base.HideMission();
    }

    public override void MissionReset()
    {
        base.MissionReset();

        // Destroyed Unity objects compare equal to null, so this skips copies that are already
        // gone as well as ones never made.
        if (getOnBusNode)
            Destroy(getOnBusNode.gameObject);

        if (getOffBusNode)
            Destroy(getOffBusNode.gameObject);
    }
}

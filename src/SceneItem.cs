/*
 * Represents one loaded map. It registers itself with MultiSceneManage in Awake, hands its traffic
 * system to the game rule and turns on the directional light, and turns traffic on two seconds
 * after Start. It stores per-map progress and the saved car pose in PlayerPrefs under keys that
 * include sceneName.
 */
using UnityEngine;

using DG.Tweening;

public class SceneItem : MonoBehaviour {

	public EasyTrafficSystem traffic;
	public Transform directLight;
	public bool dontDestoy = true;
	public string sceneName = "scene1";

    public int nowMissionIndex
    {
        get
        {
            // Keys combine sceneName with a suffix, e.g. "scene2_NowMission"; a key that was never
            // saved reads 0.
            return PlayerPrefs.GetInt(sceneName + "_NowMission", 0);
        }
        set
        {
            PlayerPrefs.SetInt(sceneName + "_NowMission", value);
        }
    }

    public int nextMissionIndex
    {
        get
        {
            return PlayerPrefs.GetInt(sceneName + "_NextMission", 0);
        }
        set
        {
            PlayerPrefs.SetInt(sceneName + "_NextMission", value);
        }
    }

    public int nowPeopleNumber
    {
        get
        {
            return PlayerPrefs.GetInt(sceneName + "_nowPeopleNumber", 0);
        }
        set
        {
            PlayerPrefs.SetInt(sceneName + "_nowPeopleNumber", value);
        }
    }

	private void Awake(){
		
		MultiSceneManage.GetSingle ().nowScene = this;
	}

	// Use this for initialization
	void Start () {
		FillInfo ();
		
		if(dontDestoy)
			DontDestroyOnLoad (this.gameObject);
		
        // Waits two seconds of unscaled time before enabling traffic and allowing its use.
        DOVirtual.DelayedCall(2, () =>
        {
            traffic.enabled = true;
            traffic.canUse = true;
        }, true);
    }
	
    public void hideDirectLight()
    {
        directLight.gameObject.SetActive(false);
    }

    public void showDirectLight()
    {
        directLight.gameObject.SetActive(true);
    }

    public void FillInfo()
    {
		
		// Does nothing while no CarParkGameRule exists; MultiSceneManage.LoadScene calls this
		// again to refresh a scene that is reused.
		if(CarParkGameRule.single != null ){
			CarParkGameRule.single.trafficSystem = GetComponentInChildren<EasyTrafficSystem>();
		
            showDirectLight();
        }
    }
	
	private string carPosition_X = "carPosition_X";
	private string carPosition_Y = "carPosition_Y";
	private string carPosition_Z = "carPosition_Z";
	
	private string carAngle_X = "carAngle_X";
	private string carAngle_Y = "carAngle_Y";
	private string carAngle_Z = "carAngle_Z";
    public void StoreCarPosition(Vector3 position, Vector3 angle)
    {
		
		// Here the scene name follows the prefix, e.g. "carPosition_Xscene2", so each map keeps
		// its own car pose.
		PlayerPrefs.SetFloat (carPosition_X+sceneName, position.x);
		PlayerPrefs.SetFloat (carPosition_Y+sceneName, position.y);
		PlayerPrefs.SetFloat (carPosition_Z+sceneName, position.z);
		PlayerPrefs.SetFloat (carAngle_X+sceneName, angle.x);
		PlayerPrefs.SetFloat (carAngle_Y+sceneName, angle.y);
		PlayerPrefs.SetFloat (carAngle_Z+sceneName, angle.z);
		
    }

    public Vector3 oldCarPosition()
    {
		// Missing keys read as 0, so a map with no saved pose yields the zero vector.
		return new Vector3 (PlayerPrefs.GetFloat (carPosition_X+sceneName), PlayerPrefs.GetFloat (carPosition_Y+sceneName), PlayerPrefs.GetFloat (carPosition_Z+sceneName));
    }
	
	public Vector3 oldCarAngle()
    {
		return new Vector3 (PlayerPrefs.GetFloat (carAngle_X+sceneName), PlayerPrefs.GetFloat (carAngle_Y+sceneName), PlayerPrefs.GetFloat (carAngle_Z+sceneName));
    }
}

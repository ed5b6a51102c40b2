// Stand-in for the Rate Me prompt.
using UnityEngine;

public class RatemeLevelHandler
{
	static RatemeLevelHandler instance;
	public static RatemeLevelHandler GetInstance() => instance ??= new();
	public static int PlayedLevelCount() => PlayerPrefs.GetInt("RatemeLevels", 0);

	public void CompleteLevel(string level, UnityEngine.Events.UnityAction callback)
	{
		PlayerPrefs.SetInt("RatemeLevels", PlayedLevelCount() + 1);
		Debug.Log("Rateme CompleteLevel " + level);
		callback();
	}
}

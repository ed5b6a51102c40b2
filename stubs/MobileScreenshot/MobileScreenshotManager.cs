// Stand-in for MobileScreenshot: renders nothing.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MobileScreenshot;

public class MobileScreenshotManager : MonoBehaviour
{
	static MobileScreenshotManager instance;
	public List<Camera> lastCameras;
	public Button lastButton;

	public static MobileScreenshotManager Instance()
	{
		if (!instance) DontDestroyOnLoad((instance = new GameObject("MobileScreenshot").AddComponent<MobileScreenshotManager>()).gameObject);
		return instance;
	}

	public void GetScreenshot(List<Camera> cameras, Button button)
	{
		lastCameras = cameras;
		lastButton = button;
		Debug.Log("MobileScreenshot GetScreenshot");
	}
}

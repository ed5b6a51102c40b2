// Stand-in for the cross-promotion (ad) system.
using UnityEngine;

namespace PromotSystem;

public class PromotSystemManagers : MonoBehaviour
{
	static PromotSystemManagers instance;
	public bool enablePromot;

	public static PromotSystemManagers Instance()
	{
		if (!instance) DontDestroyOnLoad((instance = new GameObject("PromotSystem").AddComponent<PromotSystemManagers>()).gameObject);
		return instance;
	}
}

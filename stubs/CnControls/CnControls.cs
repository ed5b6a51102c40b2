// Stand-in for CnControls (touch input).
using UnityEngine;

namespace CnControls;

public class DpadInputHelper : MonoBehaviour { }

public class DpadAxis : MonoBehaviour
{
	public int LastFingerId { get; private set; } = -1;
	public void Press(int fingerId) => LastFingerId = fingerId;
	public void TryRelease(int fingerId) { if (LastFingerId == fingerId) LastFingerId = -1; }
}

// Stand-in for LPHintInfo (screen fade).
using DG.Tweening;

namespace LPHintInfo;

public class HintInfoManage : UnityEngine.MonoBehaviour
{
	public static void PlayBlackEffect(System.Action callback) => DOVirtual.DelayedCall(0.3f, () => callback());
}

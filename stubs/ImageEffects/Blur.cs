// Stand-in for the Standard Assets Blur effect.
namespace UnityStandardAssets.ImageEffects;

public class Blur : UnityEngine.MonoBehaviour { }

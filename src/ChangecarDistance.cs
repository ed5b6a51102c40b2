using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves the main camera to a stored local position whenever this object is enabled.
/// </summary>
public class ChangecarDistance : MonoBehaviour
{
    public Vector3 targetPosition;
    void OnEnable()
    {
        Camera.main.transform.DOLocalMove(targetPosition, .5f);
    }
    /// <summary>
    /// Saves the camera's current local position as the target for use in the editor.
    /// </summary>
    [ContextMenu("ReadTarget")]
    void ReadTargetCamera()
    {
        targetPosition = Camera.main.transform.localPosition;
    }
	// Use this for initialization
	void Start ()
    {
	   
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}

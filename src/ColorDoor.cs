/*
 * Cycles this object's own material color through red, green and yellow, each at half intensity
 * and each taking 0.3 seconds, repeating without end.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour
{
    Material mat;
    // Use this for initialization
    void Start ()
    {
        mat = GetComponent<Renderer>().material;

        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(mat.DOColor(Color.red * 0.5f, 0.3f));
        mySequence.Append(mat.DOColor(Color.green * 0.5f, 0.3f));
        mySequence.Append(mat.DOColor(Color.yellow * 0.5f, 0.3f));
        mySequence.SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);


    }
}

/*
 * Sets the CanvasGroup alpha each frame from a curve of |(y + _offset) / _max|, so y -25 reads
 * curve(0) and y 20 reads curve(1).
 */
using UnityEngine;

public class Effect_UIPosToAlpha : MonoBehaviour
{
    public AnimationCurve _curve;

    public float _offset = 25;
    public float _max = 45;

    private CanvasGroup _cg;

    void Awake()
    {
        _cg = GetComponent<CanvasGroup>();
    }

    void Update()
    {
        _cg.alpha=_curve.Evaluate(Mathf.Abs((transform.position.y+_offset)/_max));
    }
}

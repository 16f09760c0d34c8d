/*
 * Scales this object by an animation curve as a one-shot pulse: Play, or a right mouse click,
 * resets the timer, and Update then walks the curve from 0 to 1 and writes the value to all three
 * scale axes until the timer reaches 1.
 */
using UnityEngine;

/// <summary>
/// flash of avatar button
/// </summary>
public class AvatarButtonFlash : ControllerSingleton<AvatarButtonFlash>
{
    #region Public
    public AnimationCurve _curve;
    #endregion

    #region Private
    private bool _isStart;
    private float _t;
    private float _size;
    #endregion

    #region PublicVariable
    public float _speed = 1;
    #endregion

    #region UnityEvents
    void Start()
    {
        _isStart = false;
        _t = _size = 0f;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Play();
        }

        if (_isStart)
        {
            // At _speed 1 the pulse lasts one second; at 2, half a second.
            _t += Time.deltaTime * _speed;

            //result
            if(_t >= 1)
            {
                _size = _curve.Evaluate(1);
                _t = 0;
                _isStart = false;
            }
            else
                _size = _curve.Evaluate(_t);
            transform.localScale = new Vector3(_size, _size, _size);
        }
    }
    #endregion

    #region PublicMethods
    /// <summary>
    /// DoIt
    /// </summary>
    public void Play()
    {
        _isStart = true;
        _t = 0;
    }
    #endregion
}

/*
 * Moves a camera along a damped sine wave around the position captured in mSetCamShake. While
 * armed, each mShake call sets the offset to sin(time × Rate × π) × Amplitude and then lowers
 * Amplitude by Damping. Once the amplitude reaches zero, the camera snaps back, the amplitude is
 * restored and shaking stops.
 */
using UnityEngine;
using CALNELIA.Common;

public class CameraShake
{
    #region private
    Transform _cam;
    CameraShakeCodeManage.ShakeParm _parm;
    float _ratio;
    float _originalAmplitude;
    bool _isShake;
    Vector3 _camPos = Vector3.zero;
    #endregion

    #region property
    public bool mShakeState
    {
        get
        {
            return _isShake;
        }

        set
        {
            _isShake = value;
        }
    }

    #endregion

    public void mSetCamShake(Transform cam, CameraShakeCodeManage.ShakeParm parm)
    {
        _parm = parm;
        _cam = cam;
        _camPos = cam.position;
        _originalAmplitude = parm.Amplitude;
    }

    public void mShake(Dir dir)
    {
        if (!_isShake)
            return;

        _ratio = Mathf.Sin(Time.time * _parm.Rate * Mathf.PI);

        if (dir == Dir.H)
            _cam.transform.position = new Vector3(_camPos.x + _ratio * _parm.Amplitude, _camPos.y, _camPos.z);
        else
            _cam.transform.position = new Vector3(_camPos.x, _camPos.y + _ratio * _parm.Amplitude, _camPos.z);
        // With amplitude 0.25 and damping 0.01 this takes about 25 calls. _parm is a struct copy,
        // so the caller's settings stay unchanged.
        if (_parm.Amplitude <= 0)
        {
            _cam.position = _camPos;
            _parm.Amplitude = _originalAmplitude;
            _isShake = false;
        }
        else
            _parm.Amplitude -= _parm.Damping;
    }
}

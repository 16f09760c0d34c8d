/*
 * Drives a code-based main camera shake. mAwake builds the shake settings (rate 20, amplitude
 * 0.25, damping 0.01) and hands them, with Camera.main's transform, to a CameraShake. mPlay arms
 * the shake, and mUpdate, called each frame, advances it along the vertical axis. mAwake must run
 * before the other two.
 */
using UnityEngine;

public  class CameraShakeCodeManage:ManageTemplate<CameraShakeCodeManage>
{
    #region shake Parm
    public struct ShakeParm
    {
        public float Rate;
        public float Amplitude;
        public float Damping;

        public ShakeParm(float Rate, float Amplitude, float Damping)
        {
            this.Rate = Rate;
            this.Amplitude = Amplitude;
            this.Damping = Damping;
        }
    }
    #endregion

    #region private
    ShakeParm _mainCameraParm;

    Transform mainCamera;
    CameraShake _mainCamShake;
    #endregion

    public void mAwake()
    {
        _mainCameraParm = new ShakeParm(20, 0.25f, 0.01f);
        mainCamera = Camera.main.transform;
        _mainCamShake = new CameraShake();
        _mainCamShake.mSetCamShake(mainCamera, _mainCameraParm);
    }

    public void mUpdate()
    {
        _mainCamShake.mShake(CALNELIA.Common.Dir.V);
    }

    public void mPlay()
    {
        _mainCamShake .mShakeState = true;
    }

}

/*
 * Fires animator-based camera shakes on the object named "Camera". mAwake caches that object's
 * Animator. mShaking reads the player's current direction from PlayerManage and fires the matching
 * trigger, and mShakingForDie fires the death trigger; both need mAwake to have run first.
 */
using UnityEngine;
using CALNELIA.Common;

public class CameraShakeManage : ManageTemplate<CameraShakeManage>
{
    #region 摄像机震动动画名字
    /// <summary>
    /// These trigger names must match the parameter names in the camera's Animator Controller
    /// exactly, or SetTrigger has nothing to fire.
    /// </summary>
    class ShakeAniName
    {
        public const string up = "up";
        public const string down = "down";
        public const string left = "left";
        public const string right = "right";
        public const string die = "die";
    }
    #endregion
    #region private
    Animator _camera;
    Dir _heroDir;
    #endregion

    public void mAwake()
    {
        _camera = GameObject.Find("Camera").GetComponent<Animator>();
        _heroDir = Dir.Null;

    }

    public void mShakingForDie()
    {
        _camera.SetTrigger(ShakeAniName.die);
    }

    public void mShaking()
    {
        _heroDir = ManageTemplate<PlayerManage>.Instance.PlayerDir;
        switch (_heroDir)
        {
            case Dir.Up:
                _camera.SetTrigger(ShakeAniName.up);
                break;
            case Dir.Down:
                _camera.SetTrigger(ShakeAniName.down);
                break;
            case Dir.Left:
                _camera.SetTrigger(ShakeAniName.left);
                break;
            case Dir.Right:
                _camera.SetTrigger(ShakeAniName.right);
                break;
            // Dir.Null and any other unlisted direction fall back to the up shake.
            default:
                _camera.SetTrigger(ShakeAniName.up);
                break;

        }
    }
}

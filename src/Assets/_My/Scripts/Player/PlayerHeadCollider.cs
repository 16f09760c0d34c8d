/*
 * Each trigger contact with a PlayerBody-tagged object while mIsCheck is true subtracts 0.02 HP,
 * because mHP's setter adds, and shakes the camera.
 */
using UnityEngine;

public class PlayerHeadCollider : ControllerSingleton<PlayerHeadCollider>
{
    public bool mIsCheck = true;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (mIsCheck == true && other.tag == "PlayerBody")
        {
            ManageTemplate<PlayerState>.Instance.mHP = -.02f;
            ManageTemplate<CameraShakeManage>.Instance.mShaking();
        }
    }
}

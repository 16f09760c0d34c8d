/*
 * Eases a transform toward a target rotation over repeated calls and reports true once it arrives,
 * snapping to the target.
 */
using UnityEngine;

namespace CALNELIA.Common
{
    public class IQuaternions : ManageTemplate<IQuaternions>
    {
        float _num = 0.05f;

        public bool mRotationLerp(Transform obj, Quaternion OrigiRot, Quaternion targetRot)
        {
            obj.rotation = Quaternion.Lerp(obj.rotation, targetRot, _num);
            // The step grows 1.5× per call (0.05, 0.075, 0.1125…) and passes Lerp's clamp of 1 on
            // the ninth call. It is an instance field, so rotations driven through one instance
            // share it.
            _num += _num / 2;
            if (mRotationDValue(obj.rotation, targetRot, 1))
            {
                obj.rotation = targetRot;
                _num = 0.05f;
                return true;
            }
            return false;
        }

        /// <summary>
        /// if  dValue <minDValue return true
        /// </summary>
        public bool mRotationDValue(Quaternion rot1, Quaternion rot2, float minDValue)
        {
            // Only the z Euler angle is compared; differences in x and y are ignored.
            float value = Mathf.Abs(rot1.eulerAngles.z) - Mathf.Abs(rot2.eulerAngles.z);
            if (Mathf.Abs(value) < minDValue)
            {
                return true;
            }
            return false;
        }
    }
}

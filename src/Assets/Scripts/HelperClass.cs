/*
 * Extension method that puts a transform's local position, rotation and scale back to identity.
 */
using UnityEngine;

public static class HelperClass
{
    //Current transform Reset
    public static void ResetParm(this Transform obj)
    {
        obj.localPosition = Vector3.zero;
        obj.localRotation = Quaternion.identity;
        obj.localScale = Vector3.one;
    }
}

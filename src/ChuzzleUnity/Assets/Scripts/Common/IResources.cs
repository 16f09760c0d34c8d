/*
 * Loads count assets of type T from one Resources folder, each named prefix plus a two-digit
 * index; an asset that is not found leaves a null slot.
 */
using UnityEngine;

/// <summary>
/// numbered resources: folder/prefix00, folder/prefix01 ...
/// </summary>
public static class IResources
{
    #region Public Function
    public static T[] Load<T>(string folder, string prefix, int count) where T : Object
    {
        T[] array = new T[count];
        for (int i = 0; i < count; i++)
            array[i] = Resources.Load<T>(folder + "/" + prefix + i.ToString("00"));

        return array;
    }
    #endregion
}

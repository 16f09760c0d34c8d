using UnityEngine;

/// <summary>
/// game time interval: true once each time the seconds have passed
/// </summary>
public class ITime
{
    #region Field
    private const float _epsilon = 0.0001f;    // float sums of frame times may fall a hair short
    private float _lastTime;
    #endregion

    #region Construction
    public ITime()
    {
        _lastTime = Time.time;
    }
    #endregion

    #region Public Function
    /// <summary>
    /// true when seconds of game time have passed since the last true (or since creation)
    /// </summary>
    public bool mDeltaTime(float seconds)
    {
        if (Time.time - _lastTime < seconds - _epsilon)
            return false;

        _lastTime = Time.time;
        return true;
    }
    #endregion
}

/*
 * Picks random integer grid positions inside a rectangle, defaulting to -8..8 on both axes, and
 * converts points to Vector2.
 */
using UnityEngine;
using CALNELIA.Common;

public class IGrid : ManageTemplate<IGrid>
{
    #region 变量
    IRect _maxRect;
    #endregion
    public IGrid()
    {
        _maxRect = new IRect(-8, 8, -8, 8);
    }

    public Vector2 mGetRandomPos(IRect rect)
    {
        // The int overload of Random.Range excludes its maximum, so the default rectangle yields x
        // and y from -8 to 7.
        int leftMax = UnityEngine.Random.Range(rect.left, rect.right);
        int bottomMax = UnityEngine.Random.Range(rect.bottom, rect.top);
        return new Vector2(leftMax, bottomMax);
    }

    public Vector2 mGetRandomPos()
    {
        int leftMax = UnityEngine.Random.Range(_maxRect.left, _maxRect.right);
        int bottomMax = UnityEngine.Random.Range(_maxRect.bottom, _maxRect.top);
        return new Vector2(leftMax, bottomMax);
    }

    public Vector2 mGetPos(IPoint point)
    {
        return new Vector2(point.x, point.y);
    }


}

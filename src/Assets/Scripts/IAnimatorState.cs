/*
 * Checks whether the current state on Animator layer 0 has finished, caching the last state info
 * read. A normalizedTime above 1 means at least one full pass. The name overloads also require the
 * state to match, and maxTime sets another threshold, such as 0.9.
 */
using UnityEngine;

/*动画播放状态信息*/
public class IAnimStateInfo
{
    #region 变量
    AnimatorStateInfo _info;
    bool _isTransitioned = true;
    #endregion

    /*动画是否播放结束*/
    public bool mIsAnimPlayEnd(Animator ani, string name)
    {
        _info = ani.GetCurrentAnimatorStateInfo(0);
        if (_info.normalizedTime > 1 && _info.IsName(name))
            return true;
        return false;
    }

    public bool mIsAnimPlayEnd(Animator ani, string name, float maxTime)
    {
        _info = ani.GetCurrentAnimatorStateInfo(0);
        if (_info.normalizedTime > maxTime && _info.IsName(name))
            return true;
        return false;
    }

    public bool mIsAnimPlayEnd(Animator ani)
    {
        // While a transition is running, this overload reports false.
        if (ani.IsInTransition(0))
            _isTransitioned = true;
        else
        {
            _info = ani.GetCurrentAnimatorStateInfo(0);
            if (_info.length > 1 && _info.normalizedTime > 1 && _isTransitioned)
                return true;
        }
        return false;
    }
}

/*
 * Snaps a horizontal ScrollRect of avatar tiles to whole grid cells, each 1/(count-1) of the
 * normalized range. A press sets the free-scroll and scrolling flags, and a release starts
 * OnEndDrag. OnEndDrag waits for the velocity to slow, picks a target cell from the direction of
 * motion and stores it in PlayerGlobal.mRoleID. It then jumps to the target, clamps at an end, or
 * hands off to MovementToNextPosition. A new press sets _isFreeScroll, which makes either
 * coroutine stop on its next frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class IScrollAvatarManage : ControllerSingleton<IScrollAvatarManage>,IPointerDownHandler, IPointerUpHandler
{
    public Transform _ScrollRect;
    private ScrollRect _sr;
    private int _gridCount;
    private float _space;
    private bool _isFreeScroll;
    private bool _isScrolling;
    /// <summary>
    /// Normalized distance MovementToNextPosition moves per frame.
    /// </summary>
    public float DecelerationRate = 0.001f;

    public ScrollRect mSr
    {
        get { return _sr; }
    }

    public int mGridCount
    {
        get { return _gridCount; }
    }

    public float mSpace
    {
        get { return _space; }
    }

    public bool mIsFreeScroll
    {
        get { return _isFreeScroll; }
    }

    public bool mIsScrolling
    {
        get { return _isScrolling; }
    }

    private void Awake()
    {
        _sr = GetComponent<ScrollRect>();
        _gridCount = BaseDatas.mMaximumAvatar;
        // With N avatars, cell N-1 sits at normalized position 1.0.
        _space = 1.0f / (_gridCount - 1);
        _sr.horizontalNormalizedPosition = 0;
        _isFreeScroll = true;
        _isScrolling = false;
        // Starts the list with the saved hero centred.
        _sr.horizontalNormalizedPosition = ManageTemplate<IPrefsManage>.Instance.mCurrentHero * _space;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isFreeScroll = true;
        _isScrolling = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isFreeScroll = false;
        StartCoroutine(OnEndDrag());
    }

    private IEnumerator OnEndDrag()
    {
        bool change = true;
        float nextPos = 0;

        while (true)
        {
            if (_isFreeScroll) yield break;

            // Snapping only begins once the x velocity drops below 500; faster motion just waits
            // another frame.
            if (Mathf.Abs(_sr.velocity.x) < 500)
            {
                // The target is chosen once, on the first slow frame.
                if (change) // calculate next pos
                {
                    // Non-negative velocity targets the cell at the truncated position (augmenter
                    // 0), negative velocity the next cell up (augmenter 1). Content moving right
                    // lowers the normalized position.
                    if (_sr.velocity.x >= 0)
                    {
                        nextPos = GetNextPosition(_sr.horizontalNormalizedPosition, 0);
                    }
                    else
                    {
                        nextPos = GetNextPosition(_sr.horizontalNormalizedPosition, 1);
                    }

                    change = false;
                }
                else
                {
                    if (BeyondBoundary())
                    {
                        _isFreeScroll = true;
                        _isScrolling = false;
                        yield break;
                    }

                    // If the scroll has already passed the target in its direction of travel, it
                    // is placed exactly on the target and snapping ends.
                    if (_sr.velocity.x > 0 && _sr.horizontalNormalizedPosition < nextPos)
                    {
                        _sr.horizontalNormalizedPosition = nextPos;
                        _isFreeScroll = true;
                        _isScrolling = false;
                        yield break;
                    }

                    if (_sr.velocity.x < 0 && _sr.horizontalNormalizedPosition > nextPos)
                    {
                        _sr.horizontalNormalizedPosition = nextPos;
                        _isFreeScroll = true;
                        _isScrolling = false;
                        yield break;
                    }

                    // A nonzero remainder of position*32*185 modulo 32 hands the rest of the move
                    // to MovementToNextPosition. An exact multiple keeps this loop waiting.
                    if ((_sr.horizontalNormalizedPosition * 32 * 185) % 32 > 0)
                    {
                        StartCoroutine(MovementToNextPosition(nextPos));
                        yield break;
                    }
                }
            }
            yield return 0;
        }
    }

    private IEnumerator MovementToNextPosition(float targetPos)
    {
        // Direction is fixed by which side of the target the move starts on. Each frame steps
        // DecelerationRate and clamps on overshoot; for example, 0.5 to 0.4 at 0.001 takes about
        // 100 frames.
        float originPos = _sr.horizontalNormalizedPosition;

        while (true)
        {
            if (_isFreeScroll) yield break;

            if (originPos > targetPos)
            {
                _sr.horizontalNormalizedPosition -= DecelerationRate;
                if (_sr.horizontalNormalizedPosition < targetPos)
                {
                    _sr.horizontalNormalizedPosition = targetPos;
                    _isFreeScroll = true;
                    _isScrolling = false;
                    yield break;
                }
            }
            else if (originPos < targetPos)
            {
                _sr.horizontalNormalizedPosition += DecelerationRate;
                if (_sr.horizontalNormalizedPosition > targetPos)
                {
                    _sr.horizontalNormalizedPosition = targetPos;
                    _isFreeScroll = true;
                    _isScrolling = false;
                    yield break;
                }
            }
            else
            {
                // Already on target, so it stops without clearing _isScrolling.
                yield break;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Clamps an overscrolled position back into 0..1 and reports whether it did.
    /// </summary>
    private bool BeyondBoundary()
    {
        if (_sr.horizontalNormalizedPosition < 0)
        {
            _sr.horizontalNormalizedPosition = 0;
            return true;
        }

        if (_sr.horizontalNormalizedPosition > 1)
        {
            _sr.horizontalNormalizedPosition = 1;
            return true;
        }

        return false;
    }

    private float GetNextPosition(float currentPos, float augmenter)
    {
        // As a side effect, the chosen cell becomes the global role id, clamped to 0..31.
        PlayerGlobal.mRoleID = (int)(mGetCurrentGridID(currentPos) + augmenter);
        if (PlayerGlobal.mRoleID > 31)
        {
            PlayerGlobal.mRoleID = 31;
        }
        if (PlayerGlobal.mRoleID < 0)
        {
            PlayerGlobal.mRoleID = 0;
        }

        return PlayerGlobal.mRoleID * _space;
    }

    public float mGetCurrentGridID(float currentPos)
    {
        // Adds 0.1 of a cell before truncating, so float error just below a boundary still lands
        // on that cell. With spacing 0.1, position 0.2999 gives 2.999 + 0.1, which truncates to 3.
        return (int)(Mathf.Clamp01(currentPos) / _space + 0.1);
    }

}

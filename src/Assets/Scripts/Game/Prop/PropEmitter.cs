/*
 * Throws a prop onto the board. mStart stores the flight and shows the given sprite at from.
 * Update moves it along an arc on each unpaused frame. On arrival, Landing creates the real prop
 * at to, turned by dir, adds it to the generator's list and destroys the emitter.
 */
using UnityEngine;
using CALNELIA.Common;

/// <summary>
/// 抛物线发射道具: the sprite flies from → to on an arc, then the prop lands there
/// </summary>
public class PropEmitter : MonoBehaviour
{
    #region Private Field
    private GameObject _prop;
    private SpriteRenderer _sprite;
    private Vector3 _from;
    private Vector3 _to;
    private Dir _dir;
    private float _height;
    private float _seconds;
    private float _time;
    private bool _isFly;
    #endregion


    #region Public Function
    public void mStart(GameObject prop, Sprite sprite, Vector3 from, Vector2 to, Dir dir, float height, float seconds)
    {
        _prop = prop;
        _from = from;
        _to = to;
        _dir = dir;
        _height = height;
        _seconds = seconds;
        _time = 0f;

        _sprite = gameObject.GetComponent<SpriteRenderer>();
        _sprite.sprite = sprite;
        transform.position = _from;

        _isFly = true;
    }
    #endregion


    #region Unity Event
    void Update()
    {
        if (!_isFly)
            return;
        if (ControllerSingleton<GameMain>.Instance.mPause)
            return;

        _time += Time.deltaTime;
        // t runs from 0 to 1 over _seconds. The arc term 4t(1−t) is 0 at both ends and 1 at t =
        // 0.5, so t = 0.25 lifts the sprite 0.75 × _height above the line. A zero or negative
        // _seconds gives t = 1, which lands at once.
        float t = _seconds > 0f ? _time / _seconds : 1f;
        if (t >= 1f)
        {
            Landing();
            return;
        }

        //抛物线: straight line plus an arc of _height at the middle
        transform.position = Vector3.Lerp(_from, _to, t) + Vector3.up * (_height * 4f * t * (1f - t));
    }
    #endregion


    #region Private Function
    private void Landing()
    {
        _isFly = false;

        ManageTemplate<PropGenerator>.Instance.mCurrentPropList.Add(Instantiate(_prop, _to, ManageTemplate<mGetQuaternion>.Instance.mDirToAngle(_dir)));

        Destroy(gameObject);
    }
    #endregion
}

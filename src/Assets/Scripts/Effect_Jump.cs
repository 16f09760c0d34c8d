/*
 * Pops the object's x and y scale to the target values on mDo, then shrinks them linearly back to
 * the scale recorded at Awake, always with z at 1.
 */
using UnityEngine;

public class Effect_Jump : MonoBehaviour
{
    public float _targetX = 2f;
    public float _targetY = 1.1f;
    public float _speed = 0.3f;
    private float _originX;
    private float _originY;

    private bool _isJumpHP;

    private float x;
    private float y;

    void Awake()
    {
        _originX = transform.localScale.x;
        _originY = transform.localScale.y;
    }

    void Update()
    {
        if (_isJumpHP)
        {
            // Each axis returns in _speed seconds: origin 1, target 2 and speed 0.3 shrink by
            // about 3.33 per second.
            x =transform.localScale.x - (_targetX - _originX) / _speed * Time.deltaTime;
            y =transform.localScale.y- (_targetY - _originY) / _speed * Time.deltaTime;

            if (x <= _originX)
                x = _originX;
            if (y <= _originY)
                y = _originY;

            if (x <= _originX && y <= _originY)
            {
                _isJumpHP = false;
            }
            
            transform.localScale = new Vector3(x, y, 1);
        }
    }

    public void mDo()
    {
        _isJumpHP = true;
        transform.localScale = new Vector3(_targetX, _targetY, 1);
    }
}
